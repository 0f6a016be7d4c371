// Replacement for the NGUI widgets the scripts use: labels, sprites, textures, buttons with their
// onClick delegates, a grid that lays its children out in order, and a scroll view.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour { }

public class UILabel : UIWidget {
    public string text = string.Empty;
}

public class UISprite : UIWidget {
    public string spriteName = string.Empty;
}

public class UITexture : UIWidget {
    public Texture mainTexture;
}

public class EventDelegate {
    public delegate void Callback();

    private readonly Callback _callback;
    private readonly bool _oneShot;

    private EventDelegate(Callback callback, bool oneShot) {
        _callback = callback;
        _oneShot = oneShot;
    }

    public static void Add(List<EventDelegate> list, Callback callback, bool oneShot) {
        list.Add(new EventDelegate(callback, oneShot));
    }

    public static void Execute(List<EventDelegate> list) {
        foreach (EventDelegate del in list.ToArray()) {
            if (del._oneShot) {
                list.Remove(del);
            }
            del._callback();
        }
    }
}

public class UIButton : UIWidget {
    public static UIButton current;
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string normalSprite = string.Empty;

    /// <summary>A tap: runs onClick with current set to this button, unless it is disabled.</summary>
    public void OnClick() {
        if (!enabled) {
            return;
        }
        UIButton previous = current;
        current = this;
        EventDelegate.Execute(onClick);
        current = previous;
    }
}

public class UIGrid : UIWidget {
    public float cellHeight = 200f;

    public List<Transform> GetChildList() {
        return Enumerable.Range(0, transform.childCount).Select(transform.GetChild).ToList();
    }

    public void AddChild(Transform trans, bool sort) {
        trans.parent = transform;
        Reposition();
    }

    /// <summary>Stacks the children downwards in child order.</summary>
    public void Reposition() {
        List<Transform> children = GetChildList();
        for (int i = 0; i < children.Count; ++i) {
            children[i].localPosition = new Vector3(0f, -cellHeight * i, 0f);
        }
    }
}

public class UIScrollView : UIWidget {
    public void ResetPosition() {
        transform.localPosition = new Vector3(0f, 0f, 0f);
    }
}
