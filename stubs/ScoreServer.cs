// Stand-in for the game's score server (not the server): an HttpListener on 127.0.0.1 at the
// port it is given, serving the two pages the scripts name. scores.php keeps a score;
// displayscores.php lists the kept scores of a game, highest first. See README.md.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

public class ScoreServer
{
	public class Score
	{
		public string name, gamename, hash;
		public int score;
	}

	readonly HttpListener listener = new HttpListener();
	public readonly List<Score> scores = new List<Score>();
	public readonly string address;

	public ScoreServer(int port)
	{
		address = "http://127.0.0.1:" + port + "/scores/";
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Task.Run(Serve);
	}

	public void Stop() => listener.Close();

	async Task Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = await listener.GetContextAsync(); }
			catch (HttpListenerException) { return; }
			catch (System.ObjectDisposedException) { return; }
			var query = context.Request.QueryString;
			string page = context.Request.Url.AbsolutePath, answer = "";
			lock (scores)
			{
				if (page.EndsWith("/displayscores.php"))
					answer = string.Concat(scores.Where(s => s.gamename == query["gamename"]).OrderByDescending(s => s.score)
						.Select(s => s.name + "\t" + s.score + "\n"));
				else if (page.EndsWith("/scores.php") && int.TryParse(query["score"], out int score))
					scores.Add(new Score { name = query["name"], score = score, gamename = query["gamename"], hash = query["hash"] });
				else context.Response.StatusCode = 404;
			}
			byte[] body = Encoding.UTF8.GetBytes(answer);
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}
}
