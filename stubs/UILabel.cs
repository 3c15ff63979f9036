// Stand-in for the NGUI toolkit's UILabel: a widget that holds the text it shows.
using UnityEngine;

public class UILabel : MonoBehaviour {
  public string text = "";
}
