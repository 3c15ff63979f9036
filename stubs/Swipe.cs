// Stand-in for the swipe menu package: SwipeControl turns swipes into a menu slot and SwipeObj
// moves the menu to a slot. There is no touch input here, so both only hold the slot they are set to.
using UnityEngine;

public class SwipeControl : MonoBehaviour {
  public float currentValue;
  public float smoothValue;
}

public class SwipeObj : MonoBehaviour {
  public int setThePosition;
}
