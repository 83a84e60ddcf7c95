// Countdown used for the heart refill and the heart/invite/gift cooldowns.
using System;

public class EndTimeUtil
{
	DateTime m_EndTime = DateTime.MinValue;

	// The countdown ends the given number of seconds after start.
	public void SetEndTime(DateTime start, double seconds)
	{
		m_EndTime = start.AddSeconds(seconds);
	}

	// True once the end time has passed; a countdown never set has ended.
	public bool IsEnd()
	{
		return DateTime.Now >= m_EndTime;
	}
}
