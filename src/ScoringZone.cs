/*
 * When a ball collides with this zone, invokes the scoreTrigger event; other colliding objects are
 * ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ScoringZone : MonoBehaviour
{
	public EventTrigger.TriggerEvent scoreTrigger;




	private void OnCollisionEnter2D(Collision2D collision)
	{


		var ball = collision.gameObject.GetComponent<ball> ();

		if(ball != null)
		{
			 BaseEventData eventData = new BaseEventData(EventSystem.current);
        scoreTrigger.Invoke(eventData);

		}
	}
}
