// Stand-in for the Unity engine's UI text and event triggers.
using System;

namespace UnityEngine.UI
{
	public class Text : Component { public string text = ""; }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem { public static EventSystem current; }

	/// <summary>
	/// Ignores eventSystem, which Unity's BaseEventData keeps.
	/// </summary>
	public class BaseEventData { public BaseEventData(EventSystem eventSystem) { } }

	public class EventTrigger
	{
		public class TriggerEvent
		{
			event Action<BaseEventData> listeners;
			public void AddListener(Action<BaseEventData> call) => listeners += call;
			public void Invoke(BaseEventData eventData) => listeners?.Invoke(eventData);
		}
	}
}
