// Stand-in for NGUI's controls (UIButton, UIImageButton, UIImageButtonBT (its 2D-sprite form), UIButtonTween, UIToggle, UIProgressBar, UISlider,
// UIInput, UIPopupList, UITextList): they hold the values the game sets and reads and raise their change
// events when a value changes. There is no touch input: clicks arrive as the OnClick message.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public Color disabledColor = Color.grey;
	public bool isEnabled = true;
}

public class UIImageButton : MonoBehaviour
{
	public string normalSprite;
}

public class UIImageButtonBT : MonoBehaviour
{
	public Sprite normalSprite2D;
}

public class UIButtonTween : MonoBehaviour
{
	public bool isEnabled = true;
	public bool dragHighlight;
}

public class UIToggle : MonoBehaviour
{
	private bool mValue;

	public bool permanent;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	public bool value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			mValue = value;
			EventDelegate.Execute(onChange);
		}
	}

	private void OnClick()
	{
		if (enabled) value = !value;
	}
}

public class UIProgressBar : MonoBehaviour
{
	private float mValue = 1f;

	public Transform thumb;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	/// <summary>The number of values the bar can take; 0 or 1 for a continuous bar.</summary>
	public int numberOfSteps;

	public Transform cachedTransform { get { return transform; } }

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set
		{
			float before = this.value;
			mValue = Mathf.Clamp01(value);
			if (this.value != before) EventDelegate.Execute(onChange);
		}
	}
}

public class UISlider : UIProgressBar { }

public class UIInput : MonoBehaviour
{
	public enum InputType { Standard }
	public enum KeyboardType { Default }

	/// <summary>Where the field's submits go: an OnSubmit message to the target object.</summary>
	public class SubmitTarget
	{
		public GameObject target;

		public void GenerateOnSubmit(UIInput input, string text)
		{
			if (target != null) target.SendMessage("OnSubmit", text, SendMessageOptions.DontRequireReceiver);
		}
	}

	public SubmitTarget SubmitTo = new SubmitTarget();

	public string defaultText;
	public InputType inputType;
	public KeyboardType keyboardType;

	public string value;

	public string text { get { return value; } set { this.value = value; } }

	/// <summary>Gives the field the keyboard focus.</summary>
	public void Select() { selection = this; }

	/// <summary>The field that has the keyboard focus.</summary>
	public static UIInput selection { get; private set; }
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public string value;
}

/// <summary>A scrolling list of text paragraphs: the ones added since it was last cleared.</summary>
public class UITextList : MonoBehaviour
{
	public readonly List<string> paragraphs = new List<string>();

	public void Add(string text) { paragraphs.Add(text); }

	public void Clear() { paragraphs.Clear(); }
}
