/*
 * Flies a camera along a Lissajous curve over time and points it along its own direction of
 * travel.
 */
using UnityEngine;

namespace Jaltavia  {
    public class MassiveCloudsDemo : MonoBehaviour {
        [SerializeField] private Transform TargetCamera;
        [SerializeField] private float a;
        [SerializeField] private float b;
        [SerializeField] private float c;
        [SerializeField] private float Ground = 51;
        [SerializeField] private float range = 100;
        [SerializeField] private float velocity = 1;
        [SerializeField] private float height = 100;

        /// <summary>
        /// x and z swing within ±range, while y stays between Ground and Ground + height because (1
        /// + sin) * 0.5 lies in 0..1.
        /// </summary>
        private Vector3 Lissajous(float t)
        {
            return new Vector3(
            range * Mathf.Cos (a * t),
                Ground + height * (1f + Mathf.Sin(c * t + 0.1f)) * 0.5f,
            range * Mathf.Sin (b * t)
            );
        }

        void Update () {
            var t = Time.time;
            TargetCamera.transform.position = Lissajous(t * velocity);
            // A point slightly earlier on the curve gives a heading vector, so the camera looks
            // where it is moving.
            var t2 = Lissajous(t * velocity - 0.2f);
            var offset = TargetCamera.transform.position - t2;
            TargetCamera.transform.LookAt(TargetCamera.transform.position + offset.normalized);
        }
    }

}
