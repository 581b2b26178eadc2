/*
 * Draws an editable Transform panel. Position, Euler rotation and local scale live in nine static
 * text buffers. The buffers are refilled from the transform when the target changes or after an
 * apply, edited through text fields on each OnGUI pass, and parsed and written back only when
 * "Update Values" is pressed, followed by build.SetTransforms.
 */
using UnityEngine;

namespace ZALTENIX.InGameGUI
{
    public class InspectorTransform_Build
    {
        /// <summary>
        /// The buffers are static so typed text survives between OnGUI calls; there is one set
        /// shared by every caller.
        /// </summary>
        static string x = string.Empty;
        static string y = string.Empty;
        static string z = string.Empty;

        static string xR = string.Empty;
        static string yR = string.Empty;
        static string zR = string.Empty;

        static string xS = string.Empty;
        static string yS = string.Empty;
        static string zS = string.Empty;

        /// <summary>
        /// Starts true so the first call fills the buffers before any field is drawn.
        /// </summary>
        static bool resetToDefault = true;

        static Transform lastMe;

        #region Methods

        public static void Init(Rect rect, Transform transform, InGameGUI_BuildVersion build)
        {
            GUI.Box(rect, string.Empty);

            // Passing a different transform forces a reload, so unapplied edits for the previous
            // one are dropped.
            if (lastMe != transform)
            {
                lastMe = transform;
                resetToDefault = true;
            }

            if (resetToDefault)
            {
                resetToDefault = false;

                var position = transform.position;
                var rotation = transform.rotation;
                var scale = transform.localScale;

                x = position.x.ToString();
                y = position.y.ToString();
                z = position.z.ToString();

                // eulerAngles returns angles in the 0 to 360 range, so a rotation of -90 degrees
                // shows as 270.
                xR = rotation.eulerAngles.x.ToString();
                yR = rotation.eulerAngles.y.ToString();
                zR = rotation.eulerAngles.z.ToString();

                xS = scale.x.ToString();
                yS = scale.y.ToString();
                zS = scale.z.ToString();
            }

            // The left edge is width/2 - width/7; for a width of 280 that is 140 - 40 = 100, which
            // roughly centres the word. It ignores rect.x.
            GUI.Label(new Rect((rect.width / 2) - (rect.width / 7) , rect.y, rect.width, 20), "Transform");

            //Position
            GUI.Label(new Rect(rect.x + 5, rect.y + 22.5f, 80, 20), "Position");

            // Columns start at offsets 80, 120 and 160 and are 30 wide, leaving a 10-pixel gap
            // between fields.
            x = GUI.TextField(new Rect(rect.x + 80, rect.y + 25, 30, 20), x);
            y = GUI.TextField(new Rect(rect.x + 120, rect.y + 25, 30, 20), y);
            z = GUI.TextField(new Rect(rect.x + 160, rect.y + 25, 30, 20), z);

            //Rotation
            GUI.Label(new Rect(rect.x + 5, rect.y + 47.5f, 80, 20), "Rotation");
            
            xR = GUI.TextField(new Rect(rect.x + 80, rect.y + 50, 30, 20), xR);
            yR = GUI.TextField(new Rect(rect.x + 120, rect.y + 50, 30, 20), yR);
            zR = GUI.TextField(new Rect(rect.x + 160, rect.y + 50, 30, 20), zR);

            //Scale
            GUI.Label(new Rect(rect.x + 5, rect.y + 72.5f, 80, 20), "Scale");

            xS = GUI.TextField(new Rect(rect.x + 80, rect.y + 75, 30, 20), xS);
            yS = GUI.TextField(new Rect(rect.x + 120, rect.y + 75, 30, 20), yS);
            zS = GUI.TextField(new Rect(rect.x + 160, rect.y + 75, 30, 20), zS);

            if (GUI.Button(new Rect(rect.x + 5, rect.y + 100, rect.width - 10, 20), "Update Values"))
            {
                // Blank fields become "0" so float.Parse gets a number. A blank scale field
                // therefore sets that axis to 0.
                if (x == string.Empty)
                {
                    x = "0";
                }
                if (y == string.Empty)
                {
                    y = "0";
                }
                if (z == string.Empty)
                {
                    z = "0";
                }

                if (xR == string.Empty)
                {
                    xR = "0";
                }
                if (yR == string.Empty)
                {
                    yR = "0";
                }
                if (zR == string.Empty)
                {
                    zR = "0";
                }

                if (xS == string.Empty)
                {
                    xS = "0";
                }
                if (yS == string.Empty)
                {
                    yS = "0";
                }
                if (zS == string.Empty)
                {
                    zS = "0";
                }

                // All nine values are parsed before anything is assigned, so text that float.Parse
                // cannot read throws here and the transform stays unchanged.
                Vector3 position = new Vector3(float.Parse(x), float.Parse(y), float.Parse(z));
                Quaternion rotation = Quaternion.Euler(new Vector3(float.Parse(xR), float.Parse(yR), float.Parse(zR)));
                Vector3 scale = new Vector3(float.Parse(xS), float.Parse(yS), float.Parse(zS));

                transform.position = position;
                transform.rotation = rotation;
                transform.localScale = scale;
                build.SetTransforms();

                // Reloads the buffers on the next call, so they show the values as the transform
                // stored them, for example rotation normalised to 0 to 360.
                resetToDefault = true;
            }
        }
        #endregion
    }

}
