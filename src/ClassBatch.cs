using UnityEngine;

/// <summary>
/// Promo flags of the batch builds (ClassFlags.IsLoadBatch). This build loads no promo, so no message
/// waits to be shown.
/// </summary>
public class ClassBatch
{
	public static bool IsShowMessageFromBatch = false;

	public static bool IsStartLoaded = false;
}
