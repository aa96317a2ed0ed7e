/// <summary>
/// A shop item: a scoop, syrup or add-on, locked until a career day unlocks it.
/// </summary>
public class BaseItem
{
    public enum CurrencyType { Default }

    public string id;
    public string type;
    public CurrencyType currency;
    public float price;
    public bool isLocked;

    public BaseItem(string id, string type, CurrencyType currency, float price, bool isLocked)
    {
        this.id = id;
        this.type = type;
        this.currency = currency;
        this.price = price;
        this.isLocked = isLocked;
    }
}
