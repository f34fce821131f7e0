using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>NGUI's helpers that the game's scenes do not use, each on objects of its own.</summary>
public class HelperTests
{
	[Fact]
	public void DownloadTextureShowsThePicture()
	{
		Engine.Reset();
		GameObject go = new GameObject("Picture");
		go.AddComponent<DownloadTexture>().url = new Uri(Path.Combine(AppContext.BaseDirectory, "blank.png")).AbsoluteUri;
		Engine.Step();
		Engine.Step();
		Assert.Equal(64, go.GetComponent<UITexture>().width);
		Assert.Equal(32, go.GetComponent<UITexture>().height);
	}

	[Fact]
	public void ViewportFollowsItsCorners()
	{
		Engine.Reset();
		new GameObject("Main Camera").AddComponent<Camera>().tag = "MainCamera";
		UIViewport viewport = new GameObject("Viewport").AddComponent<UIViewport>();
		viewport.topLeft = new GameObject("TopLeft").transform;
		viewport.bottomRight = new GameObject("BottomRight").transform;
		viewport.topLeft.position = new Vector3(0f, 5f, 0f);
		viewport.bottomRight.position = new Vector3(80f / 9f, 0f, 0f);
		viewport.fullSize = 2f;
		Engine.Step();
		Camera camera = viewport.GetComponent<Camera>();
		Assert.Equal(0.5f, camera.rect.x, 3);
		Assert.Equal(0.5f, camera.rect.y, 3);
		Assert.Equal(0.5f, camera.rect.width, 3);
		Assert.Equal(1f, camera.orthographicSize, 3);
	}

	[Fact]
	public void LoadLevelOnClickLoadsItsLevel()
	{
		Engine.Reset();
		Engine.AddScene("Next", () => new GameObject("Loaded"));
		GameObject button = new GameObject("Button");
		button.AddComponent<LoadLevelOnClick>().levelName = "Next";
		button.SendMessage("OnClick");
		Engine.Step();
		Assert.False(button);
		Assert.Equal("Loaded", Game.Find<Transform>().name);
	}

	[Fact]
	public void DroppingOnASurfacePlacesThePrefab()
	{
		Engine.Reset();
		GameObject surface = new GameObject("Surface");
		surface.AddComponent<ExampleDragDropSurface>();
		surface.transform.localScale = new Vector3(2f, 2f, 2f);
		GameObject item = new GameObject("Item");
		item.AddComponent<ExampleDragDropItem>().prefab = new GameObject("Prefab");
		UICamera.lastWorldPosition = new Vector3(3f, 4f, 0f);
		item.SendMessage("OnDragDropRelease", surface);
		Assert.False(item);
		Transform placed = surface.transform.GetChild(0);
		Assert.Equal(new Vector3(3f, 4f, 0f).ToString(), placed.position.ToString());
		Assert.Equal(new Vector3(2f, 2f, 2f).ToString(), placed.localScale.ToString());
	}

	[Fact]
	public void ColorChangeCyclesTheSprite()
	{
		Engine.Reset();
		GameObject go = new GameObject("Rainbow");
		go.SetActive(false);
		UiColorChange change = go.AddComponent<UiColorChange>();
		change.uiSprite = go.AddComponent<UISprite>();
		go.SetActive(true);
		for (int i = 0; i < 3; i++) Engine.Step();
		Assert.Equal(0.6f, change.uiSprite.color.b, 3);
		for (int i = 0; i < 5; i++) Engine.Step();
		Assert.Equal(0.4f, change.uiSprite.color.r, 3);
	}
}
