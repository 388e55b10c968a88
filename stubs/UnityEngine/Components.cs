// A plain stand-in for the game engine's built-in components, assets and services, not the engine
// itself: nothing is drawn or animated, but each keeps the state that the scripts set.
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Behaviour {
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material (null);
	}

	public class Material : Object {
		readonly Dictionary<string, Texture> textures;

		public Material (Material source) {
			textures = source == null ? new Dictionary<string, Texture> () : new Dictionary<string, Texture> (source.textures);
		}

		public void SetTexture (string name, Texture value) {
			textures [name] = value;
		}

		public Texture GetTexture (string name) {
			return textures.GetValueOrDefault (name);
		}
	}

	/// <summary>While useGravity is on, the body falls until it rests on the ground plane y = 0.</summary>
	public class Rigidbody : Component {
		public bool useGravity;
		float speed;

		internal void Fall (float seconds) {
			if (!useGravity || transform.position.y <= 0) {
				speed = 0;
				return;
			}
			speed += 9.81f * seconds;
			Vector3 at = transform.position;
			transform.position = new Vector3 (at.x, System.Math.Max (0, at.y - speed * seconds), at.z);
		}
	}

	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;
		public string trigger;

		public void SetTrigger (string name) {
			trigger = name;
		}
	}

	public class RuntimeAnimatorController : Object {
	}

	public class Texture : Object {
	}

	public class TextAsset : Object {
		public string text;
	}

	public class HideInInspector : System.Attribute {
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Resources {
		/// <summary>The folder that Load reads; Resources/ beside the program unless the host points it elsewhere.</summary>
		public static string folder = Path.Combine (System.AppContext.BaseDirectory, "Resources");

		/// <summary>The file with that path and any extension: a .png gives a Texture, any other a TextAsset; null when there is none.</summary>
		public static Object Load (string path) {
			string directory = Path.GetDirectoryName (Path.Combine (folder, path));
			string file = Directory.Exists (directory) ? Directory.GetFiles (directory, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			if (file == null) {
				return null;
			}
			if (Path.GetExtension (file) == ".png") {
				return new Texture { name = Path.GetFileNameWithoutExtension (file) };
			}
			return new TextAsset { name = Path.GetFileNameWithoutExtension (file), text = File.ReadAllText (file) };
		}
	}

	/// <summary>Fetches the URL for real: http and https through HttpClient, file:// from disk.</summary>
	public class WWW {
		static readonly HttpClient client = new HttpClient ();
		readonly Task<string> download;

		public WWW (string url) {
			download = Task.Run (() => {
				System.Uri uri = new System.Uri (url);
				return uri.IsFile ? File.ReadAllTextAsync (uri.LocalPath) : client.GetStringAsync (uri);
			});
		}

		public string text { get { return Wait () ? download.Result : ""; } }

		/// <summary>Null on success, else the failure's message.</summary>
		public string error { get { return Wait () ? null : download.Exception.InnerException.Message; } }

		internal bool Wait () {
			((System.IAsyncResult)download).AsyncWaitHandle.WaitOne ();
			return download.IsCompletedSuccessfully;
		}
	}
}
