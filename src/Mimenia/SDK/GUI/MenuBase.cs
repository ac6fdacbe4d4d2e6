/*
 * A UI menu base with no behaviour; adding it also adds a RectTransform.
 */
using UnityEngine;

namespace Mimenia.SDK.GUI
{
	[RequireComponent(typeof(RectTransform))]
	public class MenuBase : MonoBehaviour
	{
	}
}
