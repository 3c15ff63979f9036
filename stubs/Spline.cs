// Stand-in for the spline package's Spline: a path through its control points, here straight from
// point to point, measured along its length.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Spline : MonoBehaviour {
  public List<Vector3> controlPoints = new List<Vector3>();

  /// <summary>
  /// The segment (from point s-1 to point s) that holds param (0..1) of the length, and how far
  /// along it param lies (0..1).
  /// </summary>
  int SegmentAt(float param, out float along) {
    float left = 0;
    for (int i = 1; i < controlPoints.Count; i++) {
      left += (controlPoints[i] - controlPoints[i - 1]).magnitude;
    }
    left *= param;
    int s = 1;
    float segment = (controlPoints[1] - controlPoints[0]).magnitude;
    while (left > segment && s < controlPoints.Count - 1) {
      left -= segment;
      s++;
      segment = (controlPoints[s] - controlPoints[s - 1]).magnitude;
    }
    along = segment > 0 ? left / segment : 0;
    return s;
  }

  public Vector3 GetPositionOnSpline(float param) {
    float along;
    int s = SegmentAt(param, out along);
    return controlPoints[s - 1] + (controlPoints[s] - controlPoints[s - 1]) * along;
  }

  public Quaternion GetOrientationOnSpline(float param) {
    float along;
    int s = SegmentAt(param, out along);
    return Quaternion.LookRotation(controlPoints[s] - controlPoints[s - 1]);
  }

  /// <summary>
  /// The vector from point to the nearest place on the spline: the nearest of 100 evenly spaced
  /// places, then looked for on either side with half the spacing, iterations times.
  /// </summary>
  public Vector3 GetShortestConnection(Vector3 point, int iterations) {
    Func<float, float> distance = t => (GetPositionOnSpline(Mathf.Clamp(t, 0, 1)) - point).magnitude;
    float step = 0.01f;
    float best = 0;
    for (int i = 1; i <= 100; i++) {
      if (distance(i * step) < distance(best)) {
        best = i * step;
      }
    }
    for (int i = 0; i < iterations; i++) {
      step /= 2;
      if (distance(best - step) < distance(best)) {
        best -= step;
      }
      else if (distance(best + step) < distance(best)) {
        best += step;
      }
    }
    return GetPositionOnSpline(Mathf.Clamp(best, 0, 1)) - point;
  }
}
