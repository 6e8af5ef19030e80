using UnityEngine;

public class KJRangedProperty 
{
	private float _value;

	private float range;
	private float percentRange;

	private float min;
	private float max;

	private bool capAtZero;

	private bool hasRange;

	public KJRangedProperty()
	{
		SetValueBase(0, 0, 0, true);
	}

	public void CopyDataFrom(KJRangedProperty model)
	{
		if(model.hasRange)
		{
			SetValueMinMax(model.Min, model.Max);
		}
		else
		{
			SetValueBase(model._value);
		}
	}

	public void SetValueBase(float baseValue = 1, float range = 0, float percentRange = 0, bool capAtZero = false)
	{
		_value = baseValue;
		this.range = range;
		this.percentRange = percentRange;
		this.capAtZero = capAtZero;

		if(range == 0 && percentRange == 0)
		{
			hasRange = false;
		}
		else
		{
			hasRange = true;
		}

		if(hasRange)
		{
			GetMinMax();
		}
	}

	public void SetValueMinMax(float min)
	{
		SetValueMinMax(min, min);
	}

	public void SetValueMinMax(float min, float max)
	{
		this.min = min;
		this.max = max;

		if(min == max)
		{
			SetValueBase(baseValue: min);
		}
		else
		{
			hasRange = true;
		}
	}

	public float Min
	{
		get
		{
			return min;
		}
		set
		{
			min = value;

			if(min > max)
			{
				min = max;
			}

			if(min != max)
			{
				hasRange = true;
			}
		}
	}

	public float Max
	{
		get
		{
			return max;
		}
		set
		{
			max = value;

			if(max < min)
			{
				max = min;
			}

			if(min != max)
			{
				hasRange = true;
			}
		}
	}

	private void GetMinMax()
	{
		min = _value - (_value * percentRange) - range;
		max = _value + (_value * percentRange) + range;
		if(capAtZero)
		{
			if(min < 0 && _value > 0)
			{
				min = 0;//if is a positive resting value but percentage dives it into negative, cap
			}
			if(min > 0 && _value < 0)
			{
				min = 0;//if is a negative resting value but percentage pushes it into positive, cap
			}
		}

		//should not occur with cap on, but somehow this gets kinda wonky when both are used
		if(min > max)
		{
			float temp = min;
			min = max;
			max = temp;
		}
	}

	public float Value
	{
		get
		{
			if(hasRange)
			{
				return Random.Range(min,max);
			}
			return _value;
		}
	}
}
