/*
 * Keeps one instance that captures the main camera's view into CapturedScreenshot whenever
 * RAC_PlayerController raises PlayerDied while it is enabled. The camera renders into a temporary
 * screen-sized render texture, which is copied over the next frames into a reused RGB24 texture.
 */
using System.Collections;
using UnityEngine;
namespace WellaZo
{
    public class RAC_ScreenshotSharer : MonoBehaviour
    {
        public static RAC_ScreenshotSharer Instance { get; private set; }

        /// <summary>
        /// Gets the captured screenshot
        /// </summary>
        public Texture2D CapturedScreenshot { get; private set; }

        private void Awake()
        {
            // A second instance destroys its own GameObject and leaves Instance pointing at the
            // first.
            if (Instance)
            {
                Destroy(gameObject);
                return;
            }

            Instance = this;
        }

        private void OnEnable()
        {
            RAC_PlayerController.PlayerDied += PlayerController_PlayerDied;
        }

        private void OnDisable()
        {
            RAC_PlayerController.PlayerDied -= PlayerController_PlayerDied;
        }

        private void PlayerController_PlayerDied()
        {
            StartCoroutine(CRCaptureScreenshot());
        }

        private IEnumerator CRCaptureScreenshot()
        {
            yield return new WaitForEndOfFrame();

            RenderTexture tempRT = RenderTexture.GetTemporary(Screen.width, Screen.height, 24);
            Camera.main.targetTexture = tempRT;
            Camera.main.Render();

            yield return null;

            // The camera is detached a frame after rendering so it draws to the screen again.
            Camera.main.targetTexture = null;

            yield return null;

            RenderTexture.active = tempRT;

            // Allocated once at the first capture's size and overwritten by later captures.
            if (CapturedScreenshot == null)
            {
                CapturedScreenshot = new Texture2D(tempRT.width, tempRT.height, TextureFormat.RGB24, false);
            }

            CapturedScreenshot.ReadPixels(new Rect(0, 0, tempRT.width, tempRT.height), 0, 0);
            CapturedScreenshot.Apply();

            RenderTexture.active = null;
            RenderTexture.ReleaseTemporary(tempRT);
        }
    }
}
