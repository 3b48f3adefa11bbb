/*
 * Keeps textures by name in a lazily created singleton. A cached texture is handed back at once;
 * otherwise it is loaded asynchronously from the "common" group's file list, stored, then
 * delivered. Either way the caller receives a proxy wrapping the texture, whose UnLoad destroys
 * it once no other proxy holds the cached texture.
 */
using UnityEngine;
using System.Collections.Generic;

public class TexturePro
{
	private static TexturePro g_this;
    public static TexturePro Instance
    {
        get
        {
			if (g_this == null)
				g_this = new TexturePro();
			return g_this;
        }
    }
	
	Dictionary<string ,Texture2D > textureMap = new Dictionary<string, Texture2D>();
	Dictionary<string, int> refCount = new Dictionary<string, int>();
	void RetainTexture(string name, Texture2D tex)
	{
		Texture2D cached;
		if (textureMap.TryGetValue(name, out cached) && object.ReferenceEquals(cached, tex))
		{
			int count;
			refCount.TryGetValue(name, out count);
			refCount[name] = count + 1;
		}
	}
	bool ReleaseTexture(string name, Texture2D tex)
	{
		Texture2D cached;
		if (!(textureMap.TryGetValue(name, out cached) && object.ReferenceEquals(cached, tex))) return true;
		int count;
		refCount.TryGetValue(name, out count);
		count--;
		if (count > 0)
		{
			refCount[name] = count;
			return false;
		}
		refCount.Remove(name);
		textureMap.Remove(name);
		return true;
	}
	Texture2D GetTexture(string name)
    {
		if(textureMap.ContainsKey(name)) return textureMap[name];
		return null;
	}
	void AddTexture2D(string name ,Texture2D tex)
	{
		// Only the first texture for a name is stored and renamed; a later one with the same name
		// is neither kept nor renamed.
		if(!textureMap.ContainsKey(name))
		{
			textureMap[name] = tex;
			tex.name = name;
		}
	}	
	/// <summary>
	/// 加载图，回调 Texture2DProxy ，proxy.UnLoad()直接卸载
	/// </summary>
	public void LoadTexture(string name, System.Action<ITexure2DProxy> onFinish)
    {		
		Texture2D loadTexture = GetTexture(name);
		if (loadTexture != null)
		{
            
			onFinish(new Texture2DProxy(name, loadTexture));
			return;
		}
        LocalVersion.ResInfo cell= ResmgrNative.Instance.verLocal.groups["common"].listfiles[name];

		// Two requests for an uncached name each start a load, and only the first finished texture
		// is cached.
		cell.BeginLoadTexture2D((Texture2D tex2, string tag) => 
		{
			AddTexture2D(name, tex2);
			onFinish(new Texture2DProxy(name, tex2));
		});
    }

	public class  Texture2DProxy :ITexure2DProxy
	{
		public Texture2DProxy(string name, Texture2D tex)
		{
			this.name = name;
			this.tex = tex;			
			TexturePro.Instance.RetainTexture(name, tex);
		}
		public string name { get; private set; }
		public Texture2D tex { get; private set; }
		public void UnLoad()
		{
			// Unity destroys the object after the current frame's update rather than immediately.
			if (TexturePro.Instance.ReleaseTexture(name, tex))
				GameObject.Destroy(tex);
			tex = null;
		}
	}

	public interface ITexure2DProxy
	{
   		string name { get;}
		Texture2D tex { get;}
		void UnLoad(); 
	}
}
