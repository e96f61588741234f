// Stand-in replacement of the NGUI library (2.x API, global namespace): the controls UICheckbox,
// UISlider, UIPopupList and UIImageButton. Each keeps its state, reports it back, and tells its
// listeners when the state changes (a click toggles a checkbox, a drag moves a slider, a click
// opens a popup list whose entries are clickable objects).
using System.Collections.Generic;
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
    public delegate void OnStateChange(bool state);

    /// <summary>The checkbox whose state is changing, during the notifications.</summary>
    public static UICheckbox current;

    public UISprite checkSprite;
    /// <summary>The state before the first frame; setting isChecked before then sets this.</summary>
    public bool startsChecked = true;
    /// <summary>Checkboxes below the same root are a radio group: checking one unchecks the others.</summary>
    public Transform radioButtonRoot;
    public bool optionCanBeNone;
    public GameObject eventReceiver;
    public string functionName = "OnActivate";
    public OnStateChange onStateChange;

    private bool mChecked = true;
    private bool mStarted;

    public bool isChecked
    {
        get { return mStarted ? mChecked : startsChecked; }
        set
        {
            if (radioButtonRoot == null || value || optionCanBeNone || !mStarted)
                Set(value);
        }
    }

    private void Start()
    {
        mChecked = startsChecked;
        mStarted = true;
        UpdateSprite();
    }

    // NGUI message: a click toggles the box.
    private void OnClick()
    {
        if (enabled)
            isChecked = !isChecked;
    }

    private void UpdateSprite()
    {
        if (checkSprite != null)
            checkSprite.alpha = isChecked ? 1f : 0f;
    }

    private void Set(bool state)
    {
        if (!mStarted)
        {
            startsChecked = state;
            mChecked = state;
            UpdateSprite();
            return;
        }
        if (mChecked == state)
            return;
        if (radioButtonRoot != null && state)
        {
            foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
            {
                if (cb != this && cb.radioButtonRoot == radioButtonRoot)
                    cb.Set(false);
            }
        }
        mChecked = state;
        UpdateSprite();
        UICheckbox previous = current;
        current = this;
        try
        {
            if (onStateChange != null)
                onStateChange(state);
            GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
            if (receiver != null && !string.IsNullOrEmpty(functionName))
                receiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
        }
        finally
        {
            current = previous;
        }
    }
}

public class UISlider : IgnoreTimeScale
{
    public enum Direction
    {
        Horizontal,
        Vertical
    }

    public delegate void OnValueChange(float val);

    /// <summary>The slider whose value is changing, during the notifications.</summary>
    public static UISlider current;

    public Direction direction = Direction.Horizontal;
    /// <summary>The slider's length in pixels: a drag of this many pixels moves it from 0 to 1.</summary>
    public Vector2 fullSize = new Vector2(100f, 20f);
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";
    /// <summary>More than 1: the value snaps to that many evenly spaced steps.</summary>
    public int numberOfSteps;
    public OnValueChange onValueChange;
    public float rawValue = 1f;

    /// <summary>The value, 0 to 1; setting another value notifies onValueChange and the receiver.</summary>
    public float sliderValue
    {
        get { return Stepped(rawValue); }
        set { Set(value); }
    }

    private float Stepped(float v)
    {
        if (numberOfSteps > 1)
            return Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
        return v;
    }

    private void Set(float input)
    {
        float before = sliderValue;
        float val = Mathf.Clamp01(input);
        if (val < 0.001f)
            val = 0f;
        rawValue = val;
        float after = sliderValue;
        if (before == after)
            return;
        UISlider previous = current;
        current = this;
        try
        {
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
                eventReceiver.SendMessage(functionName, after, SendMessageOptions.DontRequireReceiver);
            if (onValueChange != null)
                onValueChange(after);
        }
        finally
        {
            current = previous;
        }
    }

    // NGUI message: a drag moves the value by the dragged distance over the slider's length.
    private void OnDrag(Vector2 delta)
    {
        if (!enabled)
            return;
        float length = direction == Direction.Horizontal ? fullSize.x : fullSize.y;
        float moved = direction == Direction.Horizontal ? delta.x : delta.y;
        if (length > 0f)
            Set(rawValue + moved / length);
    }
}

public class UIPopupList : MonoBehaviour
{
    public delegate void OnSelectionChange(string item);

    /// <summary>The popup list whose selection is changing, during the notifications.</summary>
    public static UIPopupList current;

    /// <summary>
    /// The entries. A popup list that a view loads (a `.prefab` file can name no values) takes them
    /// from its child objects that carry no component, named as the entries, in the file's order.
    /// </summary>
    public List<string> items = new List<string>();
    /// <summary>Shows the selection; the first label below the list when not set.</summary>
    public UILabel textLabel;
    public GameObject eventReceiver;
    public string functionName = "OnSelectionChange";
    public OnSelectionChange onSelectionChange;

    private string mSelection;
    private GameObject mList;

    private void Awake()
    {
        // A copy of a view must not share its entries with the view.
        items = new List<string>(items);
        if (items.Count == 0)
        {
            foreach (Transform child in transform)
            {
                if (child.gameObject.GetComponents<Component>().Length == 1)
                    items.Add(child.name);
            }
        }
        if (textLabel == null)
            textLabel = GetComponentInChildren<UILabel>();
    }

    private void Start()
    {
        if (string.IsNullOrEmpty(mSelection) && items.Count > 0)
            selection = items[0];
    }

    /// <summary>The selected entry; setting another one shows it and notifies the listeners.</summary>
    public string selection
    {
        get { return mSelection; }
        set
        {
            if (mSelection == value)
                return;
            mSelection = value;
            if (textLabel != null)
                textLabel.text = value;
            UIPopupList previous = current;
            current = this;
            try
            {
                if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
                    eventReceiver.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
                if (onSelectionChange != null)
                    onSelectionChange(value);
            }
            finally
            {
                current = previous;
            }
        }
    }

    public bool isOpen
    {
        get { return mList != null; }
    }

    /// <summary>
    /// NGUI message: a click opens the list, a child object "List" holding one clickable object
    /// per entry, named by its index ("List/0", "List/1", ...), each with a label showing the entry.
    /// Clicking an entry selects it and closes the list; clicking the popup again closes it.
    /// </summary>
    private void OnClick()
    {
        if (!enabled)
            return;
        if (mList != null)
        {
            Close();
            return;
        }
        mList = NGUITools.AddChild(gameObject);
        mList.name = "List";
        mList.AddComponent<UIPanel>();
        for (int i = 0; i < items.Count; i++)
        {
            GameObject entry = NGUITools.AddChild(mList);
            entry.name = i.ToString();
            UILabel label = entry.AddComponent<UILabel>();
            label.text = items[i];
            label.font = textLabel != null ? textLabel.font : null;
            NGUITools.AddWidgetCollider(entry);
            Entry e = entry.AddComponent<Entry>();
            e.list = this;
            e.item = items[i];
        }
    }

    private void Close()
    {
        if (mList != null)
            Object.DestroyImmediate(mList);
        mList = null;
    }

    /// <summary>An entry of the open list.</summary>
    public class Entry : MonoBehaviour
    {
        public UIPopupList list;
        public string item;

        private void OnClick()
        {
            UIPopupList owner = list;
            owner.Close();
            owner.selection = item;
        }
    }
}

public class UIImageButton : MonoBehaviour
{
    /// <summary>The sprite that shows the state; the first sprite below the button when not set.</summary>
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;

    private void Awake()
    {
        if (target == null)
            target = GetComponentInChildren<UISprite>();
    }

    private void OnEnable()
    {
        Show(normalSprite);
    }

    // NGUI messages: the sprite follows the press and hover state. A state without a sprite name
    // leaves the sprite as it is.
    private void OnPress(bool pressed)
    {
        if (enabled)
            Show(pressed ? pressedSprite : normalSprite);
    }

    private void OnHover(bool isOver)
    {
        if (enabled)
            Show(isOver ? hoverSprite : normalSprite);
    }

    private void Show(string name)
    {
        if (target != null && !string.IsNullOrEmpty(name))
            target.spriteName = name;
    }
}
