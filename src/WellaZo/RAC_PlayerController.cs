using System;
using UnityEngine;
namespace WellaZo
{
    /// <summary>
    /// The racing game's player. PlayerDied is raised when the player dies, so listeners such as
    /// RAC_ScreenshotSharer can react; no code raises it yet.
    /// </summary>
    public class RAC_PlayerController : MonoBehaviour
    {
        public static event Action PlayerDied;
    }
}
