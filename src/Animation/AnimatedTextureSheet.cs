/*
 * Scrolls a material's main texture across a grid of equal tiles, width by height, moving one tile
 * each 1/fps seconds while playback is on. Awake derives the frame interval, tile size and frame
 * count from the serialized values and shows frame 0. The property setters keep those derived
 * values in step when changed later. Update times the frames and applies the wrap mode at the end
 * of the sheet, and UpdateFrame turns the frame index into tile scale and offset on the renderer's
 * material.
 */
using UnityEngine;

namespace elbeRo.Animation
{
	/// <summary>
	/// Plays through animation frames of an animated texture sheet
	/// </summary>
[AddComponentMenu("elbeRo/Animation/Animation: AnimatedTextureSheet")]
    public class AnimatedTextureSheet : elbeRo.General.CachedMonoBehaviour
	{
		#region Fields
		[SerializeField]
		private float fps = 30.0F;
		[SerializeField]
		private int height = 1;
		[SerializeField]
		private int width = 1;
		[SerializeField]
		private WrapMode wrapeMode = WrapMode.Loop;
		[SerializeField]
		private bool autoStart = true;

		private float time;
		private float invertedFrameRate;
		private int numTotalFrames;
		private int currentFrame;
		private bool play = true;
		private Vector2 size = Vector2.one;
		private Vector2 frame;
		private Vector2[] originalUVs;
		private Renderer cachedRenderer;
		#endregion
		#region Properties
		public float FPS
		{
			get
			{
				return fps;
			}
			set
			{
				fps = value;
				// With fps 0 the division gives positive infinity, so Update never reaches the
				// interval and the current frame stays on screen.
				invertedFrameRate = 1.0F / fps;
			}
		}
		public int Height
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
				size.y = 1.0F / height;
				numTotalFrames = width * height;
			}
		}
		public int Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
				size.x = 1.0F / width;
				numTotalFrames = width * height;
			}
		}
		#endregion
		#region Methods
		protected override void Awake()
		{
			base.Awake();
			// UpdateFrame at the end of Awake writes to this renderer's material, so the renderer
			// has to be fetched first.
			cachedRenderer = GetComponent<Renderer>();

			invertedFrameRate=1.0f/FPS;

			// Calculated offset for Frame Tiling
			size.x = 1.0f / width;
			size.y = 1.0f / height;

			// Animation Data
			numTotalFrames = width * height;
			currentFrame = 0;
			time = 0;
			play = autoStart;
			frame = Vector2.zero;

			// Initial Tiling
			UpdateFrame();
		}
		public void Update()
		{
			if (play)
			{
					time += Time.deltaTime;
				if (time >= invertedFrameRate)
				{
					// The timer restarts at zero instead of keeping the overshoot, so each frame
					// lasts at least one interval.
					time = 0.0f;
					currentFrame++;
					if (currentFrame > numTotalFrames - 1)
						switch (wrapeMode)
						{
							case WrapMode.Loop:
								currentFrame = 0;
								break;
							case WrapMode.Once:
								currentFrame = 0;
								play = false;
								break;
							case WrapMode.PingPong:
								// PingPong holds the last frame and stops; calling Play afterwards
								// steps past the end again and stops at once.
								currentFrame = numTotalFrames - 1;
								play = false;
								break;
							default:
								currentFrame = 0;
								play = false;
								break;
						}
					UpdateFrame();
				}
			}
		}

		private void UpdateFrame()
		{
			// Frames run row by row: with width 4 and height 2, frame 5 gives u 1 and v 1, so x
			// 0.25 and y 0.5, and the offset below becomes (0.25, 0), the lower row.
			int u = currentFrame % width;
			int v = (currentFrame - u) / width;

			frame.x = (float)u / width;
			frame.y = (float)v / height;

			UpdateUVs(false);
		}

		private void UpdateUVs(bool force)
		{
			var offset = frame;
			offset.y = 1 - size.y - frame.y; //rows run from the top of the texture down
			// sharedMaterial belongs to every renderer using that material, so all of them show
			// the same frame.
			cachedRenderer.sharedMaterial.mainTextureScale = size;
			cachedRenderer.sharedMaterial.mainTextureOffset = offset;
		}
		public void Play()
		{
			play = true;
		}
		#endregion
	}
}
