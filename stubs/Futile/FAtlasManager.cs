// Replacement for the Futile 2D scene-graph library (a small working stand-in written from the game's calls):
// atlases, images, elements and fonts. The game's art and font files are not in the repository, so loading
// only records names. An atlas's element data, where its data file (Assets/Resources/<atlas path>.txt, frames as
// TexturePacker writes them: {"frames": {"name.png": {"sourceSize": {"w": 400, "h": 250}}}}) is there, gives its
// elements their sizes; the elements are blank. An element that no loaded atlas holds is a blank 16x16 px
// placeholder made on request (the size of a map tile, so tile maps keep their 16 px grid; kept, so the same name
// gives the same element). A font's glyph size comes from its data file (Assets/Resources/<config path>.txt, in the
// text form of BMFont's: "common lineHeight=32" and "char xadvance=32", one advance for every character) where it is
// there, else its glyphs are 8x8 px with an 8 px advance. Pixel sizes become points through Futile.resourceScale.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class FAtlasElement
{
	public string name;
	public FAtlas atlas;
	// In points, from the element's top-left within its source image.
	public Rect sourceRect;
	public Vector2 sourceSize;
	public Vector2 sourcePixelSize;

	public FAtlasElement()
	{
	}

	/// <summary>A blank element of the given size in pixels.</summary>
	internal static FAtlasElement MakeBlank(string name, float pixelWidth, float pixelHeight)
	{
		FAtlasElement element = new FAtlasElement();
		element.name = name;
		element.sourcePixelSize = new Vector2(pixelWidth, pixelHeight);
		element.sourceSize = new Vector2(pixelWidth / Futile.resourceScale, pixelHeight / Futile.resourceScale);
		element.sourceRect = new Rect(0f, 0f, element.sourceSize.x, element.sourceSize.y);
		return element;
	}
}

public class FAtlas
{
	public string name;
	public string imagePath;
	public bool isSingleImage;
	public Texture texture;
	public List<FAtlasElement> elements = new List<FAtlasElement>();

	public FAtlas(string name, string imagePath, bool isSingleImage)
	{
		this.name = name;
		this.imagePath = imagePath;
		this.isSingleImage = isSingleImage;
	}
}

/// <summary>A font whose glyph file is missing: every character is the same size.</summary>
public class FFont
{
	public float glyphPixelWidth = 8f;
	public float glyphPixelHeight = 8f;

	public string name;
	public string elementName;
	public string configPath;
	public float offsetX;
	public float offsetY;

	public FFont(string name, string elementName, string configPath, float offsetX, float offsetY)
	{
		this.name = name;
		this.elementName = elementName;
		this.configPath = configPath;
		this.offsetX = offsetX;
		this.offsetY = offsetY;
	}

	// In points.
	public float advance { get { return glyphPixelWidth / Futile.resourceScale; } }
	public float lineHeight { get { return glyphPixelHeight / Futile.resourceScale; } }
}

public class FAtlasManager
{
	private readonly List<FAtlas> _atlases = new List<FAtlas>();
	private readonly Dictionary<string, FAtlasElement> _placeholders = new Dictionary<string, FAtlasElement>();
	private readonly Dictionary<string, FFont> _fonts = new Dictionary<string, FFont>();

	/// <summary>Records a single image; its one element is named after its path.</summary>
	public void LoadImage(string imagePath)
	{
		if (GetAtlasWithName(imagePath) != null) return;
		FAtlas atlas = new FAtlas(imagePath, imagePath, true);
		FAtlasElement element = FAtlasElement.MakeBlank(imagePath, 16f, 16f);
		element.atlas = atlas;
		atlas.elements.Add(element);
		_atlases.Add(atlas);
	}

	/// <summary>Records an atlas by its path, with the elements of its data file if there is one.</summary>
	public void LoadAtlas(string atlasPath)
	{
		if (GetAtlasWithName(atlasPath) != null) return;
		FAtlas atlas = new FAtlas(atlasPath, atlasPath, false);
		LoadAtlasData(atlas, atlasPath);
		_atlases.Add(atlas);
	}

	/// <summary>Records an atlas made from a loaded texture, with the elements of its data file if there is one.</summary>
	public void LoadAtlasFromTexture(string name, string dataPath, Texture texture)
	{
		if (GetAtlasWithName(name) != null) return;
		FAtlas atlas = new FAtlas(name, dataPath, false);
		atlas.texture = texture;
		LoadAtlasData(atlas, dataPath);
		_atlases.Add(atlas);
	}

	// Each frame of the data file becomes a blank element of its source size, named without ".png".
	private static void LoadAtlasData(FAtlas atlas, string dataPath)
	{
		string file = Path.Combine("Assets", "Resources", dataPath + ".txt");
		if (!File.Exists(file)) return;
		using (JsonDocument data = JsonDocument.Parse(File.ReadAllText(file)))
		{
			foreach (JsonProperty frame in data.RootElement.GetProperty("frames").EnumerateObject())
			{
				JsonElement size = frame.Value.GetProperty("sourceSize");
				string name = frame.Name.EndsWith(".png") ? frame.Name.Substring(0, frame.Name.Length - 4) : frame.Name;
				FAtlasElement element = FAtlasElement.MakeBlank(name, size.GetProperty("w").GetSingle(), size.GetProperty("h").GetSingle());
				element.atlas = atlas;
				atlas.elements.Add(element);
			}
		}
	}

	public FAtlas GetAtlasWithName(string name)
	{
		for (int i = 0; i < _atlases.Count; i++)
		{
			if (_atlases[i].name == name) return _atlases[i];
		}
		return null;
	}

	public void UnloadAtlas(string name)
	{
		ActuallyUnloadAtlasOrImage(name);
	}

	public void ActuallyUnloadAtlasOrImage(string name)
	{
		FAtlas atlas = GetAtlasWithName(name);
		if (atlas != null) _atlases.Remove(atlas);
	}

	/// <summary>The element from a loaded atlas, else the blank 16x16 px placeholder for that name.</summary>
	public FAtlasElement GetElementWithName(string name)
	{
		for (int i = 0; i < _atlases.Count; i++)
		{
			List<FAtlasElement> elements = _atlases[i].elements;
			for (int j = 0; j < elements.Count; j++)
			{
				if (elements[j].name == name) return elements[j];
			}
		}
		FAtlasElement placeholder;
		if (!_placeholders.TryGetValue(name, out placeholder))
		{
			placeholder = FAtlasElement.MakeBlank(name, 16f, 16f);
			_placeholders[name] = placeholder;
		}
		return placeholder;
	}

	public void LoadFont(string name, string elementName, string configPath, float offsetX, float offsetY)
	{
		FFont font = new FFont(name, elementName, configPath, offsetX, offsetY);
		LoadFontData(font, configPath);
		_fonts[name] = font;
	}

	// The data file's lineHeight gives the glyphs' height and its xadvance their advance.
	private static void LoadFontData(FFont font, string configPath)
	{
		string file = Path.Combine("Assets", "Resources", configPath + ".txt");
		if (!File.Exists(file)) return;
		foreach (string token in File.ReadAllText(file).Split(new char[] { ' ', '\t', '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
		{
			string[] pair = token.Split('=');
			if (pair.Length != 2) continue;
			if (pair[0] == "lineHeight") font.glyphPixelHeight = float.Parse(pair[1], System.Globalization.CultureInfo.InvariantCulture);
			else if (pair[0] == "xadvance") font.glyphPixelWidth = float.Parse(pair[1], System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	/// <summary>A loaded font, else a placeholder with 8x8 px glyphs.</summary>
	internal FFont GetFontWithName(string name)
	{
		FFont font;
		if (!_fonts.TryGetValue(name, out font))
		{
			font = new FFont(name, name, name, 0f, 0f);
			_fonts[name] = font;
		}
		return font;
	}
}
