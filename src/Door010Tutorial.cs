/*
 * Drives the room's tutorial hint from the states of several picked items, checked in a fixed
 * priority: knife, jar, jarEntity, mug, then mugEntity. The first non-null field whose condition
 * holds sets the animator State and rewrites that item's stateOnSelect and stateOnDeselect. Later
 * fields are examined only when the earlier ones are null.
 */
using UnityEngine;

public class Door010Tutorial : MonoBehaviour
{


public RoomController controller;
public PickedItem jar;
public PickedItem biruchina;
	public PickedItem knife;
public PickedItem mug;
public PickedItem jarEntity;
public PickedItem mugEntity;
	
/// <summary>
/// Once this is true, a non-null jarEntity no longer matches its branch, so control falls through
/// to the mug branch.
/// </summary>
private bool isReady=false;


	public void Tutorial ()
	{
		if(knife!=null){
			// State 0 shows fixed hint 4. States 1 or 2 show the hint numbered by the knife's cell
			// id, and selecting the knife switches the hint to 5. Any other state leaves the
			// animator unchanged.
			if (knife.currentState == 0) {
				controller.tutorialAnimator.SetInteger ("State", 4);
			} else if (knife.currentState == 1|| knife.currentState == 2) {
				knife.stateOnDeselect = knife.GetCurrentCelId (knife.currentCell);
				knife.stateOnSelect = 5;
				controller.tutorialAnimator.SetInteger ("State", knife.GetCurrentCelId (knife.currentCell));
			}	
		}
else		if(jar!=null){
			if (jar.currentState == 0) {
				controller.tutorialAnimator.SetInteger ("State", 6);
			} else if (jar.currentState == 1|| jar.currentState == 2) {
				// Cross-links the pair: selecting biruchina points the hint at the jar's cell and
				// selecting the jar points it at biruchina's cell, while deselecting either
				// returns the hint to that item's own cell.
				biruchina.stateOnDeselect = biruchina.GetCurrentCelId (biruchina.currentCell);
				biruchina.stateOnSelect = jar.GetCurrentCelId (jar.currentCell);
				jar.stateOnDeselect = jar.GetCurrentCelId (jar.currentCell);
				jar.stateOnSelect = biruchina.GetCurrentCelId (biruchina.currentCell);
				controller.tutorialAnimator.SetInteger ("State", jar.GetCurrentCelId (jar.currentCell));
			}	
		}else	if(jarEntity!=null&&!isReady){
			// Fires when jarEntity is in state 1, or in state 2 while the mug is still in state 0.
			// This reads mug.currentState, so mug must be assigned here.
			if(jarEntity.currentState==1||(jarEntity.currentState == 2&&mug.currentState==0)){
				
				{
					jarEntity.stateOnDeselect=7;
					jarEntity.stateOnSelect=jarEntity.GetCurrentCelId (jarEntity.currentCell);
					controller.tutorialAnimator.SetInteger ("State", 7);
					isReady=true;
				}
			}
		}else	if(mug!=null){
			// Selecting jarEntity now points the hint at the mug's cell.
			jarEntity.stateOnDeselect=jarEntity.GetCurrentCelId (jarEntity.currentCell);
			jarEntity.stateOnSelect=mug.GetCurrentCelId (mug.currentCell);
			if (mug.currentState == 0) {
				controller.tutorialAnimator.SetInteger ("State", 7);
			} else if (mug.currentState == 1|| mug.currentState == 2) {
				mug.stateOnDeselect = mug.GetCurrentCelId (mug.currentCell);
				mug.stateOnSelect = jarEntity.GetCurrentCelId (jarEntity.currentCell);
				controller.tutorialAnimator.SetInteger ("State", mug.GetCurrentCelId (mug.currentCell));
			}	
		}else if(mugEntity!=null&&mugEntity.currentState==1){
			mugEntity.stateOnDeselect=mugEntity.GetCurrentCelId (mugEntity.currentCell);
			mugEntity.stateOnSelect=8;
			controller.tutorialAnimator.SetInteger ("State",mugEntity.GetCurrentCelId (mugEntity.currentCell));
				}

	}
}
