// Stand-in for the LWF animation renderer: plain, nothing is drawn. Load gives lwf a root movie;
// attached movies keep their label and whether they play.
using System.Collections.Generic;
using UnityEngine;

namespace LWF {
	public class Animation {
		public Movie rootMovie = new Movie();
	}

	public class Movie {
		public string name;
		public string label;
		public bool playing;
		public List<Movie> attachedMovies = new List<Movie>();

		public Movie AttachMovie(string linkageName, string attachName, int attachDepth) {
			Movie movie = new Movie { name = attachName };
			attachedMovies.Add(movie);
			return movie;
		}

		public void GotoLabel(string label) {
			this.label = label;
		}

		public void Play() {
			playing = true;
		}
	}

	public class LWFObject : MonoBehaviour {
		public Animation lwf;

		public bool Load(string path, string texturePrefix, string fontPrefix, float zOffset, float zRate, int renderQueueOffset, Camera camera, bool autoUpdate) {
			lwf = new Animation();
			return true;
		}
	}
}
