/*
 * Draws the header with the GameObject's name and a checkbox bound to activeInHierarchy. Changing
 * the checkbox calls SetActive and then build.SetTransforms.
 */
using UnityEngine;

namespace ZALTENIX.InGameGUI
{
    public class InspectorHeader_Build
    {
        private static bool _enabled;

        public static void Init(Rect rect, GameObject obj, InGameGUI_BuildVersion build)
        {
            string name = obj.name;

            _enabled = obj.activeInHierarchy;

            //Header
            GUI.Box(rect, string.Empty);

            // The checkbox and label use fixed positions, not rect.x or rect.y, so they sit at the
            // top-left of the current GUI area.
            _enabled = GUI.Toggle(new Rect(5, 5, 20, 20), _enabled, string.Empty);

            if (obj.activeInHierarchy != _enabled)
            {
                obj.SetActive(_enabled);

                build.SetTransforms();
            }

            GUI.Label(new Rect(25, 5, rect.width - 20, 20), name);
        }
    }
}
