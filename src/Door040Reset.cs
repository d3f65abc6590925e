/*
 * Plays a click and snaps the first fifteen items back to their stored start spots, then has the
 * cell controller reset its cells and tutorial.
 */
using UnityEngine;

public class Door040Reset : MonoBehaviour
{
    public Door040CellController cellController;
    public Door040Item[] itemsController;
	
	private GameManager gameManager;
	
	private void Start(){gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();}

    public void Reset()
    {
		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
		
        for (int i=0;i<15;i++)
        {
            //Перемещаем элементы в первоначальное положение
			LeanTween.cancel(itemsController[i].gameObject);
            // The item's tween was cancelled first, so no running slide can move it after this
            // snap.
            itemsController[i].transform.localPosition = itemsController[i].startPos;
        }

        cellController.Reset();
    }
}
