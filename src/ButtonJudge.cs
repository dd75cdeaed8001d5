/*
 * Sets the shared IsPVE flag from the tag of the 2D collider under the cursor on a left click;
 * untagged hits leave it unchanged.
 */
using UnityEngine;

public class ButtonJudge : MonoBehaviour
{
	public string buttonTag;
	public string buttonTag2;
	public static bool IsPVE = false;
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A zero direction turns the raycast into a point test at the cursor.
			RaycastHit2D hit = Physics2D.Raycast(mousePosition, Vector2.zero);

			if (hit.collider != null)
			{
				if (hit.collider.CompareTag(buttonTag))
				{
					IsPVE = true;
				}
				else if (hit.collider.CompareTag(buttonTag2))
				{
					IsPVE = false;
				}
			}
		}
	}


	

}
