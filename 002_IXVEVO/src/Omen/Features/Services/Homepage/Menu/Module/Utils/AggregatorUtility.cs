/*
 * Runs an optional action and logs any exception it throws with the given event name, so the
 * exception doesn't reach the caller.
 */
using System;
using IXVEVO.Omen.Core.Common.Utilities;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils;

public class AggregatorUtility
{
	public static void CatchEventAggregatorException(Action action, string eventAggregatorName)
	{
		try
		{
			action?.Invoke();
		}
		catch (Exception ex)
		{
			OMENEventSource.Log.Error($"EventName: {eventAggregatorName.ToString()}: {ex}");
		}
	}
}
