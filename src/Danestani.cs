/*
 * Shows found books and their tooltips. Each Books child named 1 to n is visible and tappable only
 * when PlayerPrefs key "Book" plus n is "true". ToolTips children use the same numbering, and at
 * most one of them is shown at a time. When a book is tapped, Click sends ShowToolTips and
 * CheckTotalBook; CheckTotalBook then asks a parent for the collection popup or to resume, and
 * hides the tooltips after a delay.
 */
using UnityEngine;

public class Danestani : MonoBehaviour {

	private string s;
	private bool totalBook;

	private Transform books, toolTips;

	// Use this for initialization
	void Start () {

		books = transform.FindChild ("Books");
		toolTips = transform.FindChild ("ToolTips");

		ShowBooks ();
		ShowToolTips (10);

	}

	void Update () {


	}

	void ShowBooks() {

		// Children must be named "1" up to childCount, or the lookups return null.
		for (int i = 1; i < books.childCount + 1; i++) {

			s = PlayerPrefs.GetString("Book" + i.ToString(), "false");

			if (s == "true") {

				books.FindChild(i.ToString()).renderer.enabled = true;
				books.FindChild(i.ToString()).collider2D.enabled = true;


			} else {

				totalBook = false;
				books.FindChild(i.ToString()).renderer.enabled = false;
				books.FindChild(i.ToString()).collider2D.enabled = false;

			}	

		}

	}

	void ShowToolTips(int x) {

		CancelInvoke ("HideToolTips");

		for (int i = 1; i < toolTips.childCount + 1; i++) {

			if (i == x)
				toolTips.FindChild(i.ToString()).renderer.enabled = true;
			else
				toolTips.FindChild(i.ToString()).renderer.enabled = false;
		}

	}

	void HideToolTips() {

		for (int i = 1; i < toolTips.childCount + 1; i++)
			toolTips.FindChild(i.ToString()).renderer.enabled = false;

	}

	void CheckTotalBook() {

		totalBook = true;

		for (int i = 1; i < books.childCount + 1; i++) {

			s = PlayerPrefs.GetString("Book" + i.ToString(), "false");

			if (s == "false")
				totalBook = false;

		}

		if (totalBook)
			SendMessageUpwards ("DanestaniPopUp");

		else
			SendMessageUpwards ("EnableResume");

		// Invoke counts scaled time, so multiplying by timeScale keeps the delay near 3 real
		// seconds; at 0.00001 it is 0.00003 game seconds.
		Invoke ("HideToolTips", Time.timeScale * 3);

	}

	void OnEndLevel() {

		// Moves this object's parent under the root AnimationDown, so it follows that object's
		// exit animation.
		transform.parent.parent = transform.Find("/AnimationDown");

	}

}
