// Scene 1 when `classic` is given: classic traffic and the classic player car.
using UnityEngine;
using static Build;

public static partial class Scenes
{
  public static void Classic()
  {
    Common c = CommonObjects();
  }
}
