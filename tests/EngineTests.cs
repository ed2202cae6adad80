// The engine behaviours the scripts' jobs rest on, driven through first-commit scripts.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class EngineTests
	{
		/// <summary>
		/// Each scene registered below builds one of these, so both scenes offer a LiveScript
		/// holder and the test can see which one survives the level change.
		/// </summary>
		static GameObject Keeper()
		{
			GameObject go = new GameObject("LiveObject");
			go.AddComponent<LiveScript>();
			go.AddComponent<AudioManager>();
			return go;
		}

		[Fact]
		public void LiveScript_keeps_one_copy_across_LoadLevel()
		{
			// Game.Start sets the platform, screen and prefs; the engine is then reset again and
			// isCreated cleared, so the first scene's LiveScript is the first one made.
			Game.Start("Menu");
			Engine.Reset();
			LiveScript.isCreated = false;
			Engine.Register("First", () => Keeper());
			Engine.Register("Second", () => Keeper());
			Engine.LoadScene("First");
			GameObject first = Engine.Objects.Single(o => o.GetComponent<LiveScript>() != null);
			// One frame runs the first scene before the level change is requested.
			Engine.Step();
			Application.LoadLevel("Second");
			// LoadLevel only requests the change; two frames let the second scene build and its
			// copy's Awake run before the asserts.
			Engine.Step(2);
			Assert.Equal("Second", Application.loadedLevelName);
			// The survivor is the object from the first scene, and Single shows the second scene's
			// copy is gone.
			Assert.Same(first, Engine.Objects.Single(o => o.GetComponent<LiveScript>() != null));
			// The copy's Awake ran before it was destroyed, so the handle is the copy's: a dead object.
			Assert.True(AudioManager.@delegate == null);
		}

		[Fact]
		public void Menu_slide_completes_through_iTween_oncomplete_and_loads_the_level()
		{
			Game.Start("Menu");
			Engine.Reset();
			bool loaded = false;
			Engine.Register("Options", () => loaded = true);
			Engine.Register("Slide", () =>
			{
				GameObject menu = new GameObject("Menu");
				menu.AddComponent<AudioSource>();
				Menu_My m = menu.AddComponent<Menu_My>();
				m.frameRight = new GameObject("frameRight").AddComponent<GUITexture>();
				m.frameLeft = new GameObject("frameLeft").AddComponent<GUITexture>();
			});
			Engine.LoadScene("Slide");
			// Forty frames let the opening slide finish, leaving frameRight at x = 1 to three
			// decimals.
			Engine.Step(40);
			Assert.Equal(1, Engine.Objects.Single(o => o.name == "frameRight").transform.position.x, 3);
			Menu_My.navigate = 2;
			// Ten frames into the exit slide nothing has loaded, because the load waits for the
			// tween's completion; fifteen more frames reach it.
			Engine.Step(10);
			Assert.False(loaded);
			Engine.Step(15);
			Assert.True(loaded);
			Assert.Equal("Options", Application.loadedLevelName);
		}

		[Fact]
		public void Instantiate_points_references_at_the_copy_and_prefabs_get_no_messages()
		{
			Game.Start("Menu");
			Engine.Reset();
			GameObject prefab = Engine.Prefab("car");
			GameObject body = Engine.Prefab("body");
			body.transform.parent = prefab.transform;
			body.AddComponent<Renderer>();
			Links links = prefab.AddComponent<Links>();
			links.actualBody = body.transform;
			links.wheels = Engine.Prefab("wheels").transform;
			links.textures = new Texture[] { new Texture2D("red", 8, 8), new Texture2D("blue", 8, 8) };
			links.tyres = new Texture[] { new Texture2D("tyre", 8, 8) };
			links.targetTexture = 2;
			Engine.Step(3);
			// The prefab gets no frames: its targetTexture of 2 is never applied, so
			// currentTexture stays 0.
			Assert.Equal(0, links.currentTexture);
			Transform copy = (Transform)Object.Instantiate(prefab.transform, new Vector3(1, 2, 3), Quaternion.identity);
			Links copied = copy.GetComponent<Links>();
			// The copy's actualBody points at the copy's own child, not at the prefab's body.
			Assert.Same(copy.GetChild(0), copied.actualBody);
			Assert.Equal(new Vector3(1, 2, 3), copied.actualBody.position);
			// targetTexture is set before each of two frames; the expected result is textures[1],
			// "blue", so a target of 2 names the second texture.
			copied.targetTexture = 2;
			Engine.Step();
			copied.targetTexture = 2;
			Engine.Step();
			Assert.Equal("blue", copied.actualBody.GetComponent<Renderer>().material.mainTexture.name);
			// The copy's texture change leaves the prefab's body without a texture.
			Assert.Null(body.GetComponent<Renderer>().material.mainTexture);
		}

		[Fact]
		public void AKCollider_counts_touching_boxes_and_contains_points_within_half_its_size()
		{
			// Size 4 gives a half-extent of 2, so a spans −2..2. A size-2 box at x = 3 spans 2..4
			// and touches at 2, which counts; at 3.01 there is a 0.01 gap; at z = −3.5 it spans
			// −4.5..−2.5, which is outside.
			AKCollider a = new AKCollider(new Vector3(0, 0, 0), new Vector3(4, 4, 4));
			Assert.True(a.isCollidingWith(new AKCollider(new Vector3(3, 0, 0), new Vector3(2, 2, 2))));
			Assert.False(a.isCollidingWith(new AKCollider(new Vector3(3.01f, 0, 0), new Vector3(2, 2, 2))));
			Assert.False(a.isCollidingWith(new AKCollider(new Vector3(0, 0, -3.5f), new Vector3(2, 2, 2))));
			// The bounds are inclusive: the corner (2, −2, 2) is inside, while x = 2.01 is not.
			Assert.True(a.containsPoint(new Vector3(2, -2, 2)));
			Assert.False(a.containsPoint(new Vector3(2.01f, 0, 0)));
		}

		[Fact]
		public void AkTextUpdater_pads_to_six_and_four_digits()
		{
			AkTextUpdater t = new AkTextUpdater();
			// Zero-padded to six digits: 7 gives "000007", and a six-digit number passes
			// unchanged.
			Assert.Equal("000007", t.stringIn00xxxFormat(7));
			Assert.Equal("012345", t.stringIn00xxxFormat(12345));
			Assert.Equal("123456", t.stringIn00xxxFormat(123456));
			// The four-digit form pads 42 to "0042".
			Assert.Equal("0042", t.stringIn00xFormat(42));
			Assert.Equal("1234", t.stringIn00xFormat(1234));
		}
	}
}
