/*
 * Holds a float kept between zero and a max, and fires delegates when a set reaches zero, reaches
 * the max, or changes the value.
 */
using UnityEngine;

public class KJProgressPropertyF
{
	private float maxValue = 1;
	private float currentValue;

	private bool wasAtMin = true;
	private bool wasAtMax = true;
	private float oldValue;

	private bool scaleWithMax = true;

	public PELVODEX.VoidDelegate onReachMin;

	public PELVODEX.VoidDelegate onReachMax;

	public PELVODEX.FloatDelegate onModify;

	public KJProgressPropertyF(float maxValue = 1, float currentValue = -1, bool scaleWithMax = true)
	{
		this.maxValue = maxValue;
		this.scaleWithMax = scaleWithMax;

		// Minus one means unset, so exactly -1 can't be given as a start value; the property then
		// starts full.
		if(currentValue == -1)
		{	//if current value is -1, it is assumed not set, and will be full (max value)
			this.currentValue = maxValue;
		}
		else
		{
			this.currentValue = currentValue;
		}
	}

	public float MaxValue
	{
		get{ return maxValue; }
		set
		{
			if(scaleWithMax)
			{	//currentValue scales based on percent
				// Example: 3 of 4 is 0.75, so raising max to 8 makes current 6.
				float mCurrentPercent = currentValue / maxValue;
				maxValue = value;
				currentValue = mCurrentPercent * maxValue;
			}
			else
			{	//currentValue stays the same
				maxValue = value;
				if(currentValue > maxValue)
				{
					currentValue = maxValue;
				}
			}
		}
	}

	public float Value
	{
		get{ return currentValue; }
		set
		{
			// The flags are read before the new value is stored, so a limit only fires when coming
			// from elsewhere: setting 0 twice fires onReachMin once.
			wasAtMin = currentValue == 0;
			wasAtMax = currentValue == maxValue;
			oldValue = currentValue;
			currentValue = value;

			KJMath.Cap(ref currentValue, 0, maxValue);

			if(currentValue == 0 && !wasAtMin && onReachMin != null)
			{
				onReachMin();
			}
			if(currentValue == maxValue && !wasAtMax && onReachMax != null)
			{
				onReachMax();
			}
			if(oldValue != currentValue && onModify != null)
			{
				onModify(currentValue);
			}
		}
	}

	public float Percent
	{
		get{ return currentValue / maxValue; }
		set{ Value = value * maxValue; }
	}

	public void ClearDelegates()
	{
		onReachMin = null;
		onReachMax = null;
		onModify = null;
	}
}
