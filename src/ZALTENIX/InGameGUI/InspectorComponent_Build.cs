/*
 * Draws one Inspector-style row for a component: a box plus its type name. For MonoBehaviours it
 * also adds a checkbox that writes the enabled flag back and calls build.SetTransforms when that
 * flag changes.
 */
using UnityEngine;
using System;

namespace ZALTENIX.InGameGUI
{
    public class InspectorComponent_Build
    {
        private static bool _enabled;
        /// <summary>
        /// C# picks this overload when the argument's static type is Component; it draws no
        /// checkbox but keeps the name at the same offset, so rows line up.
        /// </summary>
        public static void Init(Rect rect, Component component, InGameGUI_BuildVersion build)
        {
            Type componentType = component.GetType();

            GUI.Box(rect, string.Empty);

            GUI.Label(new Rect(rect.x + 10 + 30, rect.y + 10, 200, 20), componentType.Name);
        }

        public static void Init(Rect rect, MonoBehaviour component, InGameGUI_BuildVersion build)
        {
            Type componentType = component.GetType();

            GUI.Box(rect, string.Empty);

            // The shared static flag is reloaded from each component before drawing, so one field
            // can serve every row.
            _enabled = component.enabled;

            _enabled = GUI.Toggle(new Rect(rect.x + 10, rect.y + 10, 20, 20), _enabled, string.Empty);

            // The values differ only in the frame the checkbox is clicked, so SetTransforms runs
            // once per click.
            if (component.enabled != _enabled)
            {
                component.enabled = _enabled;
                
                build.SetTransforms();
            }

            GUI.Label(new Rect(rect.x + 10 + 30, rect.y + 10, 200, 20), componentType.Name);
        }


    }
}
