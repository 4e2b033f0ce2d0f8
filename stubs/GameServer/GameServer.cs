// Stand-in for the game's server (not the real one): it listens on http://127.0.0.1:51941/shooter/, takes the form field
// Data of each <cmd>.aspx post (plain JSON, or base64 AES cipher text that DataCryptor made), and answers with a JSON
// reply built from that request: the command, the request's own fields and a result code (0). Data it cannot decode
// gets 400 Bad Request. Tests call Start/Stop in-process; `dotnet run --project stubs/GameServer` runs it alone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;
using NetModule;

public static class GameServer
{
	public const string Url = "http://127.0.0.1:51941/shooter/";

	static HttpListener s_listener;
	static DataCryptor s_cryptor = new DataCryptor();

	public static void Main()
	{
		Start();
		Console.WriteLine("game server stand-in listening on " + Url);
		Thread.Sleep(Timeout.Infinite);
	}

	public static void Start()
	{
		s_listener = new HttpListener();
		s_listener.Prefixes.Add(Url);
		s_listener.Start();
		HttpListener listener = s_listener;
		new Thread(() => Serve(listener)) { IsBackground = true }.Start();
	}

	public static void Stop()
	{
		s_listener.Close();
	}

	static void Serve(HttpListener listener)
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (Exception)
			{
				return;		// closed
			}
			try
			{
				Answer(context);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("err: " + e.Message);		// the client went away: serve the next one
			}
		}
	}

	static void Answer(HttpListenerContext context)
	{
		string file = Path.GetFileName(context.Request.Url.AbsolutePath);
		if (!file.EndsWith(".aspx"))
		{
			Reply(context, 404, "no such command");
			return;
		}
		string body = new StreamReader(context.Request.InputStream).ReadToEnd();
		JsonObject request = Decode(HttpUtility.ParseQueryString(body)["Data"]);
		if (request == null)
		{
			Reply(context, 400, "cannot decode Data");
			return;
		}
		JsonObject reply = new JsonObject();
		reply["Cmd"] = Path.GetFileNameWithoutExtension(file);
		reply["Result"] = 0;
		foreach (KeyValuePair<string, JsonNode> field in request)
			reply[field.Key] = field.Value == null ? null : field.Value.DeepClone();
		Reply(context, 200, reply.ToJsonString());
	}

	// the request as plain JSON, else decrypted; null when it is neither
	static JsonObject Decode(string data)
	{
		if (data == null)
			return null;
		JsonObject plain = Parse(data);
		if (plain != null)
			return plain;
		try
		{
			return Parse(s_cryptor.DeCryptData(data));
		}
		catch (FormatException)
		{
			return null;
		}
		catch (CryptographicException)
		{
			return null;
		}
	}

	static JsonObject Parse(string json)
	{
		try
		{
			return JsonNode.Parse(json) as JsonObject;
		}
		catch (JsonException)
		{
			return null;
		}
	}

	static void Reply(HttpListenerContext context, int status, string text)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(text);
		context.Response.StatusCode = status;
		context.Response.ContentType = status == 200 ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}
}
