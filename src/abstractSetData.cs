/*
 * Declares the per-row hook that every CSV table overrides to consume one line's fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class abstractSetData
{
	protected abstract void SetData(ref Queue<string> _convertedString);
}
