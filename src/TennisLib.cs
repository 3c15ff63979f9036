/*
 * Reaches the kept GameManager by name, and a Human read from the save.
 */
using UnityEngine;

public static class TennisLib {
  public static GameManager GameManager() {
    return (GameManager)GameObject.Find("GameManager").GetComponent("GameManager");
  }

  public static Human Human() {
    return new Human();
  }
}
