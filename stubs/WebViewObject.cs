// Stand-in for the web-view plugin component: nothing is displayed; it keeps its callback, URL,
// margins and visibility.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public Action<string> Callback { get; private set; }

	public string Url { get; private set; }

	public int MarginLeft { get; private set; }

	public int MarginTop { get; private set; }

	public int MarginRight { get; private set; }

	public int MarginBottom { get; private set; }

	public bool Visible { get; private set; }

	public void Init(Action<string> cb)
	{
		Callback = cb;
	}

	public void LoadURL(string url)
	{
		Url = url;
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		MarginLeft = left;
		MarginTop = top;
		MarginRight = right;
		MarginBottom = bottom;
	}

	public void SetVisibility(bool v)
	{
		Visible = v;
	}
}
