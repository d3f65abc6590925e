using UnityEngine;

/// <summary>
/// Класс рисования линий
/// </summary>
public class Door026Ray : MonoBehaviour {
	public Door026Point pointLeft;
	public Door026Point pointRight;
	public bool isUsed;
	
	/// <summary>
	/// Была ли нарисована линия между двумя точками
	/// </summary>
	public bool HasPoints(Door026Point p1, Door026Point p2){
		// The order of the two points does not matter; a match fades the ray in and marks it used.
		if(p1.Equals(pointLeft) || p1.Equals(pointRight)){
			if(p2.Equals(pointLeft) || p2.Equals(pointRight)){
				LeanTween.alpha(gameObject,1.0f,0.2f);
				isUsed = true;
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	}
}
