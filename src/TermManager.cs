/*
 * Shows two paged term texts, service and private, each stepping through a list of text assets
 * with up and down arrows, and records acceptance once both are ticked. OnOpen must run first to
 * reset the pages, arrows, labels and ticks; the page methods do no bounds checks and rely on the
 * arrows being hidden at the ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class TermManager : MonoBehaviour {

	public UIDraggablePanel term1_dragpanel;
	public UIDraggablePanel term2_dragpanel;
	
	public List<TextAsset> service_termText_List = new List<TextAsset>();
	public UILabel service_termLabel;
	public List<TextAsset> private_termText_List = new List<TextAsset>();
	public UILabel private_termLabel;
	
	public int service_Page;
	public int private_Page;
	
	public GameObject UpArrow_service;
	public GameObject DownArrow_service;
	
	public GameObject UpArrow_private;
	public GameObject DownArrow_private;
	
	public bool bAccept_service = false;
	public UISprite bButton_service;
	
	public bool bAccept_private = false;
	public UISprite bButton_private;
	
	public Color tab_color = Color.white;
	public Color untab_color = Color.white;
	
	public void OnOpen() {
		bAccept_service = false;
		bAccept_private = false;
		service_Page = 0;
		private_Page = 0;
		
		UpArrow_service.SetActiveRecursively(false);
		UpArrow_private.SetActiveRecursively(false);
		
		DownArrow_service.SetActiveRecursively(true);
		DownArrow_private.SetActiveRecursively(true);
		
		service_termLabel.text = service_termText_List[service_Page].text;
		private_termLabel.text = private_termText_List[private_Page].text;
		
		term1_dragpanel.ResetPosition();
		term2_dragpanel.ResetPosition();
		
		bButton_service.color = untab_color;
		bButton_private.color = untab_color;
	}
	
	//////////service_term
	public void OnUpPage_service() {
		
		// Up is hidden when page 0 is reached, and down is shown again since a later page now
		// exists.
		service_Page--;
		service_termLabel.text = service_termText_List[service_Page].text;
		
		if(service_Page == 0)
			UpArrow_service.SetActiveRecursively(false);
		
		DownArrow_service.SetActiveRecursively(true);
		
		term1_dragpanel.ResetPosition();
	}
	
	public void OnDownPage_service() {
		
		service_Page++;
		service_termLabel.text = service_termText_List[service_Page].text;
		
		UpArrow_service.SetActiveRecursively(true);
		
		// Hides down on the last page: with 3 pages, page 1 gives 3 < 3 false, page 2 gives 3 < 4
		// true.
		if(service_termText_List.Count < service_Page+2)
			DownArrow_service.SetActiveRecursively(false);
	
		term1_dragpanel.ResetPosition();
	}
	
	//////////private_term
	public void OnUpPage_private() {
		
		private_Page--;
		private_termLabel.text = private_termText_List[private_Page].text;
		
		if(private_Page == 0)
			UpArrow_private.SetActiveRecursively(false);
		
		DownArrow_private.SetActiveRecursively(true);
	
		term2_dragpanel.ResetPosition();
	}
	
	public void OnDownPage_private() {
		
		private_Page++;
		private_termLabel.text = private_termText_List[private_Page].text;
		
		UpArrow_private.SetActiveRecursively(true);
		
		if(private_termText_List.Count < private_Page+2)
			DownArrow_private.SetActiveRecursively(false);
	
		term2_dragpanel.ResetPosition();
	}
	
	/// <summary>
	/// Each tap flips the tick and its button color; the dialog closes only when this tap leaves
	/// both service and private ticked.
	/// </summary>
	public void Accept_service () {
		
		bAccept_service = !bAccept_service;
		
		if(bAccept_service) {
			bButton_service.color = tab_color;
		} else {
			bButton_service.color = untab_color;
		}
		
		if(bAccept_service && bAccept_private)
			OnClose();
		
	}
	
	public void Accept_private () {
		bAccept_private = !bAccept_private;
		
		if(bAccept_private) {
			bButton_private.color = tab_color;
		} else {
			bButton_private.color = untab_color;
		}
		
		if(bAccept_service && bAccept_private)
			OnClose();
	}
	
	
	public void OnClose () {
		
		// Stores AcceptTerm as 1 in PlayerPrefs and hides the dialog; the ticks stay set until
		// OnOpen clears them.
		PlayerPrefs.SetInt("AcceptTerm",1);
		
		gameObject.SetActive(false);
	}
}
