/*
 * Passes text through ArabicFixer.Fix with both flags true, and on Start rewrites the text of an
 * attached Text component, if there is one.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class ArabicFix : MonoBehaviour
{
		public static string Fix (string Txt)
		{
				return ArabicFixer.Fix (Txt, true, true);
		}

		void Start ()
		{
				var _Text = gameObject.GetComponent<Text> ();
				if (_Text != null) {
						_Text.text = Fix (_Text.text);
				}
		}
}
