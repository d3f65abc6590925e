using UnityEngine;

/// <summary>
/// A tab of the tips window.
/// </summary>
public class TipsWindowTabController : MonoBehaviour
{
}
