// Stand-in replacement of the NGUI library (2.x API, global namespace): UIInput, a text field.
// It keeps its text and shows it on its label (the default text while it is empty and not
// selected). Typed text arrives as NGUI sends it, by the "OnInput" message to the selected object
// (UICamera.Input does this): each character goes through the validator and maxChars, '\b' erases,
// and Enter ('\n' or '\r') submits. Submit() does what Enter does: onSubmit(text), then the
// "OnSubmit" message with the text to the event receiver (the field's own object by default),
// then the field is deselected.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum KeyboardType
    {
        Default = 0,
        ASCIICapable = 1,
        NumbersAndPunctuation = 2,
        URL = 3,
        NumberPad = 4,
        PhonePad = 5,
        NamePhonePad = 6,
        EmailAddress = 7
    }

    public delegate char Validator(string currentText, char nextChar);

    public delegate void OnSubmit(string inputString);

    /// <summary>The field being submitted, during onSubmit and the "OnSubmit" message.</summary>
    public static UIInput current;

    /// <summary>The label that shows the text; the first label below the field when not set.</summary>
    public UILabel label;
    public int maxChars;
    public KeyboardType type = KeyboardType.Default;
    public bool isPassword;
    public bool autoCorrect;
    public bool useLabelTextAtStart;
    public Validator validator;
    public OnSubmit onSubmit;
    public GameObject eventReceiver;
    public string functionName = "OnSubmit";

    private string mText = "";
    private string mDefaultText = "";
    private bool mDoInit = true;

    public string text
    {
        get
        {
            Init();
            return mText;
        }
        set
        {
            Init();
            mText = value ?? "";
            UpdateLabel();
        }
    }

    /// <summary>What the label shows while the field is empty and not selected.</summary>
    public string defaultText
    {
        get
        {
            Init();
            return mDefaultText;
        }
        set
        {
            Init();
            mDefaultText = value ?? "";
            UpdateLabel();
        }
    }

    public bool selected
    {
        get { return UICamera.selectedObject == gameObject; }
        set
        {
            if (value && UICamera.selectedObject != gameObject)
                UICamera.selectedObject = gameObject;
            else if (!value && UICamera.selectedObject == gameObject)
                UICamera.selectedObject = null;
        }
    }

    // As NGUI: the label's text at the start becomes the default text.
    private void Init()
    {
        if (!mDoInit)
            return;
        mDoInit = false;
        if (label == null)
            label = GetComponentInChildren<UILabel>();
        if (label != null)
        {
            if (useLabelTextAtStart)
                mText = label.text;
            mDefaultText = label.text;
            label.supportEncoding = false;
        }
    }

    private void Start()
    {
        Init();
        UpdateLabel();
    }

    private void UpdateLabel()
    {
        if (label == null)
            return;
        label.password = isPassword && mText.Length > 0;
        label.text = mText.Length == 0 && !selected ? mDefaultText : mText;
    }

    // NGUI message: the field was selected or deselected by a touch.
    private void OnSelect(bool isSelected)
    {
        Init();
        UpdateLabel();
    }

    // NGUI message: typed text for the selected field.
    private void OnInput(string input)
    {
        Init();
        if (!enabled || string.IsNullOrEmpty(input))
            return;
        foreach (char c in input)
        {
            if (c == '\b')
            {
                if (mText.Length > 0)
                    mText = mText.Substring(0, mText.Length - 1);
            }
            else if (c == '\r' || c == '\n')
            {
                UpdateLabel();
                Submit();
                return;
            }
            else if (c >= ' ')
            {
                if (maxChars > 0 && mText.Length >= maxChars)
                    continue;
                char ch = validator != null ? validator(mText, c) : c;
                if (ch != 0)
                    mText += ch;
            }
            UpdateLabel();
        }
    }

    /// <summary>What pressing Enter does: onSubmit(text), "OnSubmit"(text) to the receiver, deselect.</summary>
    public void Submit()
    {
        Init();
        current = this;
        try
        {
            if (onSubmit != null)
                onSubmit(mText);
            GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
            if (receiver != null && !string.IsNullOrEmpty(functionName))
                receiver.SendMessage(functionName, mText, SendMessageOptions.DontRequireReceiver);
        }
        finally
        {
            current = null;
        }
        if (this != null)
            selected = false;
    }
}
