/*
 * Receives a clock's per-second updates and its timeout.
 */
using UnityEngine;

namespace Gamelogic
{
	public interface IClockListener
	{
		void OnSecondsChanged(int seconds);
		void OnTimeOut();
	}
}
