/*
 * On state entry, builds a free PNG file path, writes it into the referenced path parameter, and
 * asks Unity to capture the screen to that file at the chosen scale. GetScreenshotFileName builds
 * the base name from the prefix, then adds the date and the app version when enabled.
 * GetScreenshotPath puts that name under a user special folder, with an optional product-name
 * subfolder, and creates the directory if needed. It then adds the first three-digit counter whose
 * file does not exist yet. The parameter is set before the capture call, so other actions can read
 * where the image goes.
 */
using System;
using System.Text;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Application
{
    [AddComponentMenu("Application/Application: Capture Screenshot")]
    public sealed class CaptureScreenshot : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private bool useDate;

        [SerializeField]
        private bool useBundleVersion;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private StringParameter path;

        /// <summary>
        /// Scale factor handed to ScreenCapture: 1 keeps the screen resolution, 2 doubles each
        /// dimension.
        /// </summary>
        [SerializeField]
        private int superSize = 1;

        [SerializeField]
        private System.String prefix = "Screenshot";

        [SerializeField]
        private bool useProductName = true;

        [SerializeField]
        private Environment.SpecialFolder targetFolder = Environment.SpecialFolder.MyPictures;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Set our screenshot path.
            path.Value = GetScreenshotPath();

            UnityEngine.ScreenCapture.CaptureScreenshot(path, superSize);
        }

        // =============================================================================
        // Private methods
        // =============================================================================

        private System.String
        GetScreenshotFileName()
        {
            StringBuilder name = new StringBuilder( prefix );

            if( useDate )
            {
                // The date is eight digits, year then month then day, so the name becomes
                // prefix_YYYYMMDD, with _version added after it when that option is on.
                System.String date = DateTime.Now.ToString	("yyyyMMdd");
                name.Append("_");
                name.Append(date);
            }

            if( useBundleVersion )
            {
                name.Append("_");
                name.Append(UnityEngine.Application.version);
            }

            return name.ToString();
        }

        private System.String
        GetScreenshotPath()
        {
            System.String name = GetScreenshotFileName();

            System.String productName = UnityEngine.Application.productName;

            // The product-name subfolder is used only when useProductName is set and the product
            // name is non-empty; otherwise the file goes straight into the special folder. Both
            // cases end in a backslash so the file name can be appended directly.
            System.String directory = Environment.GetFolderPath(targetFolder) + "\\" + (!System.String.IsNullOrEmpty(productName) && useProductName ? productName + "\\" : System.String.Empty);

            if( System.IO.Directory.Exists( directory ) == false )
            {
                System.IO.Directory.CreateDirectory( directory );
            }

            int index = 1;

            // The counter starts at 1 and is padded to three digits, as in Screenshot_001.png. If
            // _001 and _002 already exist, the loop below stops at _003.
            System.String path = System.String.Format("{0}{1}_{2}.png", directory, name, index.ToString("D3") );

            while( System.IO.File.Exists( path ) )
            {
                ++index;
                path = System.String.Format("{0}{1}_{2}.png", directory, name, index.ToString("D3") );
            }

            return path;
        }
    }
}
