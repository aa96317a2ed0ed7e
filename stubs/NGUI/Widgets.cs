// Stand-in for NGUI's widgets (UIWidget, UILabel, UITexture, UIInput) and UIButtonMessage, as the
// game's scripts call them. Nothing is drawn: the host prints what is shown. Not NGUI's code.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1f;
    public int width = 100, height = 100;
}

public class UILabel : UIWidget
{
    public string text = "";
    public Color color = Color.white;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;

    // Sizes the widget to its texture.
    public void MakePixelPerfect()
    {
        if (mainTexture == null) return;
        width = mainTexture.width;
        height = mainTexture.height;
    }
}

public class UIInput : MonoBehaviour
{
}

// A click on its object sends functionName to target, with the clicked object.
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (target != null && !string.IsNullOrEmpty(functionName)) target.SendMessage(functionName, gameObject);
    }
}

public static class NGUITools
{
    // Adds a copy of the prefab under the parent.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        return go;
    }

    public static void DestroyChildren(Transform t)
    {
        while (t.childCount > 0) Object.Destroy(t.GetChild(0).gameObject);
    }
}
