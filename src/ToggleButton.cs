/*
 * Treats a list of buttons as one cycling control that shows one button at a time. Start hooks
 * each button's Click to ButtonClick and activates the first one if none is current. While click
 * toggling is on, a click on a listed button advances to the next one, wrapping around. Click
 * listeners hear every click either way. Each toggle deactivates the other buttons and raises
 * Toggled with the previous and new current button.
 */
using MyButton;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ToggleButton : MonoBehaviour
{
	public delegate void ClickHandler(ToggleButton toggle, MyButton.Button button, Vector3 pointer);

	public delegate void ToggleHandler(ToggleButton toggle, MyButton.Button previous, MyButton.Button next);

	private bool m_clickToggleEnabled;

	[SerializeField]
	private List<MyButton.Button> m_objects;

	private int m_selected = -1;

	public bool ClickToggleEnabled
	{
		get
		{
			return this.m_clickToggleEnabled;
		}
		set
		{
			this.m_clickToggleEnabled = value;
		}
	}

	public MyButton.Button Current
	{
		get
		{
			// m_selected starts at -1, so this is null until the first toggle.
			if (this.CurrentIndex > -1)
			{
				return this.m_objects[this.CurrentIndex];
			}
			return null;
		}
	}

	public int CurrentIndex
	{
		get
		{
			return this.m_selected;
		}
	}

	public event ToggleButton.ClickHandler Click;

	public event ToggleButton.ToggleHandler Toggled;

	private void Awake()
	{
		this.m_clickToggleEnabled = true;
	}

	protected virtual void ButtonClick(MyButton.Button button, Vector3 pointer)
	{
		if (this.m_clickToggleEnabled)
		{
			// If the same button appears more than once in the list, one click toggles once per
			// copy.
			using (List<MyButton.Button>.Enumerator enumerator = this.m_objects.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					MyButton.Button current = enumerator.Current;
					if (button == current)
					{
						this.Toggle();
					}
				}
			}
		}
		if (this.Click != null)
		{
			this.Click(this, button, pointer);
		}
	}

	private void Start()
	{
		using (List<MyButton.Button>.Enumerator enumerator = this.m_objects.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				MyButton.Button current = enumerator.Current;
				current.Click += new MyButton.Button.ClickHandler(this.ButtonClick);
			}
		}
		// Current is null until the first toggle; with an empty list Toggle(0) does nothing.
		if (this.Current == null)
		{
			this.Toggle(0);
		}
	}

	public void Toggle()
	{
		// Example: with three buttons and index 2 selected, the selection wraps to 0; from -1 it
		// steps to 0.
		if (this.m_selected + 1 >= this.m_objects.Count)
		{
			this.m_selected = 0;
		}
		else
		{
			this.m_selected++;
		}
		this.Toggle(this.m_selected);
	}

	public void Toggle(MyButton.Button button)
	{
		MyButton.Button previous = this.Current;
		for (int i = 0; i < this.m_objects.Count; i++)
		{
			// A button not in the list deactivates every entry and leaves m_selected unchanged.
			if (this.m_objects[i] != button)
			{
				this.m_objects[i].gameObject.SetActive(false);
			}
			else
			{
				this.m_objects[i].gameObject.SetActive(true);
				this.m_selected = i;
			}
		}
		// previous is read before the loop, so listeners get both buttons even when they are the
		// same.
		if (this.Toggled != null)
		{
			this.Toggled(this, previous, this.Current);
		}
	}

	public void Toggle(int index)
	{
		if (index >= 0 && index < this.m_objects.Count)
		{
			this.Toggle(this.m_objects[index]);
		}
	}
}
