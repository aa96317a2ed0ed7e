/*
 * Builds fixed catalogs for the ice cream shop's items, syrups and add-ons as dictionaries keyed
 * by string ids counting up from "1". Each entry is a BaseItem with one type string per catalog,
 * Default currency and a 0.0 value; the final boolean is false for ids "1" and "2" and true for
 * the rest. Every call creates a fresh dictionary, so callers may change the result without
 * affecting later calls.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data provider.
/// </summary>
public static class DataProvider
{
    /// <summary>
    /// Returns eight item entries; each id appears both as the key and as the first BaseItem
    /// argument, and Dictionary.Add throws if a key is repeated.
    /// </summary>
    public static Dictionary<string, BaseItem> GetIceCreamShop_ItemsData()
    {
        Dictionary<string, BaseItem> items_dic = new Dictionary<string, BaseItem>();
        items_dic.Add("1", new BaseItem("1",
            "icecreamshop_item",
            BaseItem.CurrencyType.Default,
            0.0f, false));
        items_dic.Add("2", new BaseItem("2",
            "icecreamshop_item",
            BaseItem.CurrencyType.Default,
            0.0f, false));
        items_dic.Add("3", new BaseItem("3",
            "icecreamshop_item",
            BaseItem.CurrencyType.Default,
            0.0f, true));
        items_dic.Add("4", new BaseItem("4",
            "icecreamshop_item",
            BaseItem.CurrencyType.Default,
            0.0f, true));
        items_dic.Add("5", new BaseItem("5",
            "icecreamshop_item",
            BaseItem.CurrencyType.Default,
            0.0f, true));
        items_dic.Add("6", new BaseItem("6",
            "icecreamshop_item",
            BaseItem.CurrencyType.Default,
            0.0f, true));
        items_dic.Add("7", new BaseItem("7",
            "icecreamshop_item",
            BaseItem.CurrencyType.Default,
            0.0f, true));
        items_dic.Add("8", new BaseItem("8",
            "icecreamshop_item",
            BaseItem.CurrencyType.Default,
            0.0f, true));
        return items_dic;
    }

    /// <summary>
    /// Returns four syrup entries, ids "1" to "4", with only "1" and "2" carrying false for the
    /// final flag.
    /// </summary>
    public static Dictionary<string, BaseItem> GetIceCreamShop_SyrupsData()
    {
        Dictionary<string, BaseItem> items_dic = new Dictionary<string, BaseItem>();

        items_dic.Add("1", new BaseItem("1",
            "icecreamshop_syrup",
            BaseItem.CurrencyType.Default,
            0.0f, false));
        items_dic.Add("2", new BaseItem("2",
            "icecreamshop_syrup",
            BaseItem.CurrencyType.Default,
            0.0f, false));
        items_dic.Add("3", new BaseItem("3",
            "icecreamshop_syrup",
            BaseItem.CurrencyType.Default,
            0.0f, true));
        items_dic.Add("4", new BaseItem("4",
            "icecreamshop_syrup",
            BaseItem.CurrencyType.Default,
            0.0f, true));
        return items_dic;
    }

    /// <summary>
    /// Returns eight add-on entries in the same layout as the items catalog, differing only in the
    /// type string.
    /// </summary>
    public static Dictionary<string, BaseItem> GetIceCreamShop_AdonsData()
    {
        Dictionary<string, BaseItem> items_dic = new Dictionary<string, BaseItem>();
        items_dic.Add("1", new BaseItem("1", "icecreamshop_adon",
            BaseItem.CurrencyType.Default, 0.0f, false));
        items_dic.Add("2", new BaseItem("2", "icecreamshop_adon",
            BaseItem.CurrencyType.Default, 0.0f, false));
        items_dic.Add("3", new BaseItem("3", "icecreamshop_adon",
            BaseItem.CurrencyType.Default, 0.0f, true));
        items_dic.Add("4", new BaseItem("4", "icecreamshop_adon",
            BaseItem.CurrencyType.Default, 0.0f, true));
        items_dic.Add("5", new BaseItem("5", "icecreamshop_adon",
            BaseItem.CurrencyType.Default, 0.0f, true));
        items_dic.Add("6", new BaseItem("6", "icecreamshop_adon",
            BaseItem.CurrencyType.Default, 0.0f, true));
        items_dic.Add("7", new BaseItem("7", "icecreamshop_adon",
            BaseItem.CurrencyType.Default, 0.0f, true));
        items_dic.Add("8", new BaseItem("8", "icecreamshop_adon",
            BaseItem.CurrencyType.Default, 0.0f, true));
        return items_dic;
    }
}
