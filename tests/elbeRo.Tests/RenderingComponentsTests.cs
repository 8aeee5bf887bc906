/*
 * Exercises the rendering components directly, with no state machine involved: image effects,
 * motion blur, refraction, a reflection cubemap, reflective objects, quality settings, a
 * billboard, particle-driven objects, pooled effects and an animated texture sheet. The helpers
 * build each scene by hand. Make adds a component to an inactive object, sets its serialized
 * fields and reactivates the object, so the component sees those values when it starts. MainCamera
 * makes a tagged camera, and Prefab and Cube make pool prefabs and renderers with a Standard
 * material. Frames are advanced with PlayerLoop.Step or camera.Render, and private state is read
 * through AssetBuilder.Get or reflection.
 */
using elbeRo.Animation;
using elbeRo.Pooling;
using elbeRo.Rendering;
using elbeRo.Rendering.MotionBlur;
using Start;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

namespace elbeRo.Tests
{
	public class RenderingComponentsTests : EngineTest
	{
		// The host's part: a component added to an inactive object, its serialized fields set, then the object activated.
		static T Make<T>(GameObject gameObject, params object[] fields) where T : Component
		{
			// The object's own active flag is remembered and restored, so an object that came in
			// inactive stays inactive.
			bool active = gameObject.activeSelf;
			gameObject.SetActive(false);
			T component = gameObject.AddComponent<T>();
			// Names and values alternate as in the action helper, and they are set while the
			// object is inactive, before the component's Awake and OnEnable run.
			for (int i = 0; i < fields.Length; i += 2) AssetBuilder.Set(component, (string)fields[i], fields[i + 1]);
			gameObject.SetActive(active);
			return component;
		}

		static Camera MainCamera(Vector3 position)
		{
			GameObject gameObject = new GameObject("Main Camera");
			// Camera.main finds cameras by this tag, and the components tested here look for the
			// main camera.
			gameObject.tag = "MainCamera";
			gameObject.transform.position = position;
			return gameObject.AddComponent<Camera>();
		}

		// A prefab asset: an active object kept under an inactive holder, so that it does not run itself.
		static GameObject Prefab(string name)
		{
			GameObject holder = new GameObject("Assets");
			holder.SetActive(false);
			GameObject prefab = new GameObject(name);
			prefab.transform.SetParent(holder.transform);
			// The returned object keeps activeSelf true while it is inactive in the hierarchy, so
			// copies made from it come out active.
			return prefab;
		}

		static MeshRenderer Cube(string name)
		{
			MeshRenderer renderer = new GameObject(name).AddComponent<MeshRenderer>();
			renderer.sharedMaterial = new Material(Shader.Find("Standard"));
			return renderer;
		}

		[Fact]
		public void ImageEffectsPassTheImageThroughTheirBuffersInOrder()
		{
			PlayerLoop.Step();
			Camera camera = MainCamera(Vector3.zero);
			// The 256x128 target means the pixelation buffer at strength 4 is 64x32.
			camera.targetTexture = new RenderTexture(256, 128, 24);
			camera.gameObject.AddComponent<BlurImageEffect>();
			Make<PixelationImageEffect>(camera.gameObject, "strength", 4);

			camera.Render();

			// The effect chain ends with the camera's own target as the active render texture.
			Assert.Same(camera.targetTexture, RenderTexture.active);
			// The pixelation's point-filtered quarter-size buffer was released and is handed out again.
			Assert.Equal(FilterMode.Point, RenderTexture.GetTemporary(64, 32).filterMode);
		}

		[Fact]
		public void MotionBlurRendersVelocitiesOfItsLayersAndSetsItsMaterial()
		{
			PlayerLoop.Step();
			MeshRenderer moving = Cube("Moving");
			MeshRenderer other = Cube("Other");
			// Layer 3 lies outside the mask 1, which holds only layer 0, so Other gets no motion
			// blur transform.
			other.gameObject.layer = 3;
			Camera camera = MainCamera(new Vector3(0f, 0f, -10f));
			camera.fieldOfView = 50f;
			SSVBMotionBlurEffect effect = Make<SSVBMotionBlurEffect>(camera.gameObject, "MotionBlurLayers", (LayerMask)1, "numSamples", 12);

			Assert.NotNull(moving.GetComponent<SSVBMotionBlurTransform>());
			Assert.Null(other.GetComponent<SSVBMotionBlurTransform>());
			// The effect creates a child camera for velocities; it stays disabled, so it renders
			// only when the effect calls it, and its mask matches the effect's mask of 1.
			Camera velocityCamera = camera.transform.GetChild(0).GetComponent<Camera>();
			Assert.False(velocityCamera.enabled);
			Assert.Equal(1, velocityCamera.cullingMask);

			// The matrix from before the move is what the material should hold as the previous
			// model matrix after the second frame.
			Matrix4x4 before = moving.transform.localToWorldMatrix;
			camera.Render();
			moving.transform.position = new Vector3(1f, 0f, 0f);
			PlayerLoop.Step();
			camera.Render();

			// The main camera's field of view of 50 has been copied to the velocity camera.
			Assert.Equal(50f, velocityCamera.fieldOfView);
			Assert.Equal(before, moving.sharedMaterial.GetMatrix("_PrevModelMatrix"));
			Material material = (Material)AssetBuilder.Get(effect, "motionBlurMaterial");
			Assert.Equal("Hidden/MotionBlur/SSVBMotionBlur", material.shader.name);
			// NumberOfSamples holds the 12 set through numSamples.
			Assert.Equal(new[] { 1f, 10f, 12f }, new[] { material.GetFloat("VelocityScale"), material.GetFloat("MaxVelocity"), material.GetInt("NumberOfSamples") });
			RenderTexture velocities = (RenderTexture)material.GetTexture("_VelocityBuffer");
			Assert.Same(velocityCamera.targetTexture, velocities);
			Assert.Equal(RenderTextureFormat.ARGBFloat, velocities.format);
			// The velocity buffer has the full 1920x1080 screen size, not a reduced one.
			Assert.Equal(new[] { 1920, 1080 }, new[] { velocities.width, velocities.height });
			// The blur's quarter-size buffers keep the velocities' float format.
			Material coneTap = (Material)typeof(SSVBMotionBlurEffect).GetField("m_Material", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
			RenderTexture blurred = (RenderTexture)coneTap.GetTexture("_MainTex");
			// 480 is a quarter of the 1920 screen width.
			Assert.Equal(480, blurred.width);
			Assert.Equal(RenderTextureFormat.ARGBFloat, blurred.format);
		}

		[Fact]
		public void RefractionGivesEachCameraOneGrabBufferAndRemovesThemWhenDisabled()
		{
			PlayerLoop.Step();
			Camera camera = MainCamera(Vector3.zero);
			camera.targetTexture = new RenderTexture(640, 480, 24);
			MeshRenderer glass = Cube("Glass");
			Refraction refraction = glass.gameObject.AddComponent<Refraction>();

			camera.Render();
			// Two renders still leave one command buffer, so a camera is not given a second buffer
			// on later frames.
			camera.Render();

			CommandBuffer[] buffers = camera.GetCommandBuffers(CameraEvent.AfterSkybox);
			Assert.Equal("Grab screen", Assert.Single(buffers).name);
			// The grab is published as the global _GrabTexture at the 640x480 size of the camera's
			// target.
			Texture grabbed = Shader.GetGlobalTexture("_GrabTexture");
			Assert.Equal(new[] { 640, 480 }, new[] { grabbed.width, grabbed.height });

			refraction.enabled = false;
			// Disabling removes the buffer at once, before any further render.
			Assert.Empty(camera.GetCommandBuffers(CameraEvent.AfterSkybox));

			// Without render textures it turns itself off.
			SystemInfo.supportsRenderTextures = false;
			// With render textures reported unsupported, enabling switches the component straight
			// back off.
			refraction.enabled = true;
			Assert.False(refraction.enabled);
		}

		[Fact]
		public void GenerateReflectionCubemapRendersIntoACubemapOnItsRenderersMaterials()
		{
			PlayerLoop.Step();
			MeshRenderer mirror = Cube("Mirror");
			Material sky = new Material(Shader.Find("Skybox/Cubemap"));
			Texture fallback = new Texture();
			GameObject probe = new GameObject("Probe");
			probe.transform.position = new Vector3(0f, 2f, 0f);
			// A single run, a 64 size, skybox clearing with the sky material, a fallback texture
			// and a far plane of 50 are all set before the component starts.
			GenerateReflectionCubemap reflection = Make<GenerateReflectionCubemap>(probe, "renderers", new Renderer[] { mirror },
				"runOnlyOnce", true, "textureSize", 64, "clearFlags", CameraClearFlags.Skybox, "skyBox", sky, "staticCubemap", fallback, "farClipPlane", 50f);
			// One frame lets the component render the cubemap and hand it to the mirror's
			// material.
			PlayerLoop.Step();

			// mirror.material is the renderer's own material instance, and the cubemap was set on
			// it as _Cube.
			RenderTexture cubemap = (RenderTexture)mirror.material.GetTexture("_Cube");
			Assert.True(cubemap.isCubemap && cubemap.IsCreated());
			Assert.Equal(64, cubemap.width);
			Camera camera = reflection.CubeMapCamera;
			// The render camera is a child of the probe, placed at the probe's position of (0, 2,
			// 0).
			Assert.Same(probe.transform, camera.transform.parent);
			Assert.Equal(new Vector3(0f, 2f, 0f), camera.transform.position);
			Assert.Equal(50f, camera.farClipPlane);
			// It stays disabled, so it renders only when the component calls it.
			Assert.False(camera.enabled);
			Assert.Same(sky, camera.GetComponent<Skybox>().material);

			reflection.enabled = false;
			// Disabling puts the fallback texture back into _Cube, and enabling restores the same
			// render texture rather than a new one.
			Assert.Same(fallback, mirror.material.GetTexture("_Cube"));
			reflection.enabled = true;
			Assert.Same(cubemap, mirror.material.GetTexture("_Cube"));
		}

		[Fact]
		public void ReflectiveObjectsRegisterWithTheMainCamerasReflectionFxWhileEnabled()
		{
			PlayerLoop.Step();
			ReflectionFx reflectionFx = MainCamera(Vector3.zero).gameObject.AddComponent<ReflectionFx>();
			ReflectiveObject water = new GameObject("Water").AddComponent<ReflectiveObject>();
			// The private list is fetched once and then checked as it changes.
			System.Collections.IList registered = (System.Collections.IList)AssetBuilder.Get(reflectionFx, "reflectiveObjects");

			// Enabling the water added its transform to the main camera's list, and disabling
			// removes it.
			Assert.Equal(new object[] { water.transform }, registered);
			water.enabled = false;
			Assert.Empty(registered);
		}

		[Fact]
		public void GameQualitySettingsChoosesTheLevelTheDeviceCanFill()
		{
			PlayerLoop.Step();
			Camera camera = MainCamera(Vector3.zero);
			ReflectionFx reflectionFx = camera.gameObject.AddComponent<ReflectionFx>();
			Light sun = new GameObject("Sun").AddComponent<Light>();

			// 8 processors, 4 GB and shader level 5.0 fill a 1920x1080 screen at "Very High".
			GameQualitySettings settings = Make<GameQualitySettings>(new GameObject("Quality"), "cameras", new[] { camera }, "lights", new[] { sun });
			// Level 4 is what the asserts expect for this device, and the camera, effect and light
			// get that level's settings.
			Assert.Equal(4, QualitySettings.GetQualityLevel());
			Assert.Equal(RenderingPath.DeferredLighting, camera.renderingPath);
			Assert.Equal(DepthTextureMode.DepthNormals, camera.depthTextureMode);
			Assert.True(reflectionFx.enabled);
			Assert.Equal(0.75f, sun.shadowStrength);

			// Lowering these device values does not change the level on its own;
			// AutoChooseQualityLevel has to run again.
			SystemInfo.graphicsShaderLevel = 20;
			SystemInfo.processorCount = 2;
			SystemInfo.graphicsMemorySize = 128;
			settings.AutoChooseQualityLevel();
			Assert.Equal(0, QualitySettings.GetQualityLevel());
			Assert.Equal(RenderingPath.Forward, camera.renderingPath);
			Assert.False(reflectionFx.enabled);
			Assert.Equal(0.65f, sun.shadowStrength);
		}

		[Fact]
		public void BillboardFacesTheMainCamera()
		{
			MainCamera(new Vector3(0f, 5f, -10f));
			Billboard billboard = new GameObject("Sign").AddComponent<Billboard>();
			PlayerLoop.Step();
			// The billboard sits at the origin, so facing the camera means forward points along
			// (0, 5, -10), normalized.
			Assert.True(Vector3.Distance(new Vector3(0f, 5f, -10f).normalized, billboard.transform.forward) < 1e-4f);

			billboard.flipForward = true;
			billboard.constrain = Billboard.Constrain.Y;
			PlayerLoop.Step();
			// Flipped, the direction is (0, -5, 10); with the Y constraint the assert expects the
			// vertical part gone, leaving (0, 0, 1).
			Assert.True(Vector3.Distance(Vector3.forward, billboard.transform.forward) < 1e-4f);
		}

		[Fact]
		public void GameObjectParticleRendererPlacesPooledObjectsOnTheLiveParticles()
		{
			PlayerLoop.Step();
			GameObject prefab = new GameObject("Spark");
			// The prefab is inactive, so its copies stay hidden until they are placed on a
			// particle.
			prefab.SetActive(false);
			GameObject emitter = new GameObject("Emitter");
			Make<GameObjectParticleRenderer>(emitter, "prefab", prefab);
			ParticleSystem particleSystem = emitter.GetComponent<ParticleSystem>();
			ParticleSystem.Particle[] particles = new ParticleSystem.Particle[10];

			PlayerLoop.Step(30);
			Assert.Equal(5, particleSystem.GetParticles(particles));
			// There is one pooled child per live particle, five of each.
			Assert.Equal(5, emitter.transform.childCount);
			Transform first = emitter.transform.GetChild(0);
			Assert.True(first.gameObject.activeSelf);
			// Each child sits on its particle's position.
			Assert.Equal(particles[0].position, first.position);

			particleSystem.Stop();
			particleSystem.Clear();
			PlayerLoop.Step();
			// Once the particles are cleared, the next frame deactivates the children.
			Assert.False(first.gameObject.activeSelf);
		}

		[Fact]
		public void PooledParticleSystemReturnsToThePoolWhenItEnds()
		{
			PlayerLoop.Step();
			GameObject prefab = Prefab("Burst");
			ParticleSystem burst = prefab.AddComponent<ParticleSystem>();
			// A non-looping 0.5 second burst with 0.5 second particles ends on its own, and that
			// end returns it to the pool.
			burst.loop = false;
			burst.duration = 0.5f;
			burst.startLifetime = 0.5f;
			prefab.AddComponent<PoolParticleSystem>();

			GameObject instance = GameObjectPool.Instantiate(prefab, null);
			// Taking an instance from the pool starts its system playing.
			Assert.True(instance.GetComponent<ParticleSystem>().isPlaying);
			PlayerLoop.Step(30);
			Assert.True(instance.activeSelf);
			PlayerLoop.Step(31);
			// The burst is still running after 30 frames and has ended and been deactivated after
			// 31 more.
			Assert.False(instance.activeSelf);

			// The next Instantiate hands back the same deactivated object and plays it again.
			Assert.Same(instance, GameObjectPool.Instantiate(prefab, null));
			Assert.True(instance.GetComponent<ParticleSystem>().isPlaying);
		}

		[Fact]
		public void PooledTrailReturnsToThePoolWhenItsLastPointAgesOut()
		{
			PlayerLoop.Step();
			GameObject prefab = Prefab("Trail");
			prefab.AddComponent<PoolExtendedTrailRenderer>();
			// Adding the pooling component also gave the prefab an ExtendedTrailRenderer, whose
			// points last 0.5 seconds.
			prefab.GetComponent<ExtendedTrailRenderer>().lifeTime = 0.5f;

			GameObject instance = GameObjectPool.Instantiate(prefab, null);
			// Moving one unit each frame for 40 frames keeps adding fresh points to the trail.
			for (int i = 0; i < 40; i++)
			{
				instance.transform.position += Vector3.right;
				PlayerLoop.Step();
			}
			Assert.True(instance.activeSelf);
			PlayerLoop.Step(31);
			// With no more movement, 31 frames let the last point age out, and the object goes
			// back to the pool inactive.
			Assert.False(instance.activeSelf);
		}

		[Fact]
		public void AnimatedTextureSheetStepsThroughTheFramesOnTheSharedMaterial()
		{
			PlayerLoop.Step();
			MeshRenderer renderer = Cube("Sheet");
			// A 2x2 sheet at 10 frames per second with WrapMode.Once.
			Make<AnimatedTextureSheet>(renderer.gameObject, "fps", 10f, "width", 2, "height", 2, "wrapeMode", WrapMode.Once);
			Material material = renderer.sharedMaterial;
			// Each cell covers half of the texture in each direction.
			Assert.Equal(new Vector2(0.5f, 0.5f), material.mainTextureScale);
			// The first row is the top of the texture.
			Assert.Equal(new Vector2(0f, 0.5f), material.mainTextureOffset);

			PlayerLoop.Step(7);
			// After 7 frames the sheet has moved to the second cell, top right.
			Assert.Equal(new Vector2(0.5f, 0.5f), material.mainTextureOffset);
			PlayerLoop.Step(6);
			// After 6 more it shows the third cell, bottom left at (0, 0).
			Assert.Equal(new Vector2(0f, 0f), material.mainTextureOffset);
			PlayerLoop.Step(30);
			// Long after the single pass, the asserts expect the first cell's offset again.
			Assert.Equal(new Vector2(0f, 0.5f), material.mainTextureOffset);
		}
	}
}
