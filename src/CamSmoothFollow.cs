using UnityEngine;

/// <summary>
/// KameraManeger's name for the smooth follow from behind and above, on the main camera.
/// </summary>
public class CamSmoothFollow : SmoothFollow {
}
