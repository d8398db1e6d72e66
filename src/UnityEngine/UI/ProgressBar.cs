/*
 * Component that displays progress through a bar Image's horizontal scale and its tint.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public class ProgressBar : MonoBehaviour
    {
        public Image bar;

        public float barValue
        {
            get { return bar.transform.localScale.x; }
            // Clamped: 1.5 gives x scale 1, -0.2 gives 0; y and z reset to 1.
            set { bar.transform.localScale = new Vector3(Mathf.Clamp(value, 0, 1), 1, 1);}
        }

        public Color barColor
        {
            get { return bar.color; }
            set { bar.color = value; }
        }
    }
}
