using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class ArabicFix : MonoBehaviour
{
		public static string Fix (string Txt)
		{
				Txt = ArabicFixer.Fix (Txt, true, true);
				return Txt;
		}

		void Start ()
		{
				var _Textt = gameObject.GetComponent<Text> ();
				if (_Textt != null) {
						// Shapes the label text once at start; later text changes are not
						// reshaped.
						_Textt.text = Fix (_Textt.text);
				}
		}
}
