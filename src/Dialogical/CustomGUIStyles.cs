/*
 * Creates one shared GUIStyle from the built-in box style, with 1-pixel top and bottom border,
 * margin and padding, and exposes it as EditorLine.
 */
using UnityEngine;

namespace Dialogical
{
	public static class CustomGUIStyles
	{
		private static GUIStyle _line;
		
		static CustomGUIStyles()
		{
            _line = new GUIStyle("box");
			_line.border.bottom = _line.border.top = 1;
			_line.margin.bottom = _line.margin.top = 1;
			_line.padding.bottom = _line.padding.top = 1;

		}

		public static GUIStyle EditorLine { get { return _line; } }

	}
}
