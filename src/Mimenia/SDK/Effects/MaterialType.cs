/*
 * Names of materials, each loaded by Materials.Get.
 */
namespace Mimenia.SDK.Effects
{
	public enum MaterialType
	{
		Ice,
		Grayscale
	}
}
