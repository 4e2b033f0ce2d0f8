/*
 * Checks NetModuleMgr against GameServer started within the test. It reads the request bodies that
 * NetModuleMgr logs as "post_data :" lines on stderr and the JSON replies handed to LoginEvent and
 * PlaneSaveEvent. Console.Error is redirected for the call and restored in finally, together with
 * the event handlers and the server, so later tests are not affected.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using UnityEngine;
using Xunit;

// NetModuleMgr posts its requests to the game server (the stand-in, started here) and hands the replies to its events.
public class NetModuleTests : GameTest
{
	// frames go on until done() holds or 10 s have passed: the request runs on another thread
	static void StepUntil(Func<bool> done)
	{
		// Wall-clock time is used here instead of game time, and the short sleep gives the request
		// thread room to finish.
		Stopwatch watch = Stopwatch.StartNew();
		while (!done() && watch.Elapsed.TotalSeconds < 10)
		{
			EngineDriver.Step();
			Thread.Sleep(5);
		}
	}

	[Fact]
	public void LoginGoesPlainPlaneSaveEncryptedAndTheRepliesReachTheirEvents()
	{
		string login = null, save = null;
		Action<string> onLogin = text => login = text;
		Action<string> onSave = text => save = text;
		StringWriter log = new StringWriter();
		TextWriter stderr = Console.Error;
		GameServer.Start();
		// The handlers are attached before the requests, so no reply can arrive unobserved.
		NetModuleMgr.LoginEvent += onLogin;
		NetModuleMgr.PlaneSaveEvent += onSave;
		Console.SetError(log);
		try
		{
			NetModuleMgr.Instance.UserLogin("uuid-42");
			NetModuleMgr.Instance.PlaneSave(7, 3, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21);
			StepUntil(() => login != null && save != null);
		}
		finally
		{
			Console.SetError(stderr);
			NetModuleMgr.LoginEvent -= onLogin;
			NetModuleMgr.PlaneSaveEvent -= onSave;
			GameServer.Stop();
		}

		// Splitting on '\n' leaves a trailing '\r' on some lines, which TrimEnd removes below.
		string[] posted = log.ToString().Split('\n').Where(line => line.StartsWith("post_data :")).ToArray();
		Assert.Equal("post_data :{\"UUID\":\"uuid-42\"}", posted[0].TrimEnd());
		// The plane-save body does not show the Laser field in the log, yet the reply below echoes
		// Laser 21, so the server still read it.
		Assert.DoesNotContain("Laser", posted[1]);

		JsonElement reply = JsonDocument.Parse(login).RootElement;
		Assert.Equal("user_login", reply.GetProperty("Cmd").GetString());
		Assert.Equal(0, reply.GetProperty("Result").GetInt32());
		Assert.Equal("uuid-42", reply.GetProperty("UUID").GetString());

		reply = JsonDocument.Parse(save).RootElement;
		Assert.Equal("plane_save", reply.GetProperty("Cmd").GetString());
		Assert.Equal(0, reply.GetProperty("Result").GetInt32());
		// PlaneSave's first two arguments come back as UserIdx and PlaneIdx. The next argument,
		// 10, is Bullet and the last, 21, is Laser.
		Assert.Equal(7ul, reply.GetProperty("UserIdx").GetUInt64());
		Assert.Equal(3ul, reply.GetProperty("PlaneIdx").GetUInt64());
		Assert.Equal(10, reply.GetProperty("Bullet").GetInt32());
		Assert.Equal(21, reply.GetProperty("Laser").GetInt32());
	}

	[Fact]
	public void WithoutTheServerTheCallLogsTheErrorAndTheEventGetsNoReply()
	{
		// The field starts non-null, so the Null check at the end shows the event was invoked with
		// null.
		string login = "";
		Action<string> onLogin = text => login = text;
		StringWriter log = new StringWriter();
		TextWriter stderr = Console.Error;
		NetModuleMgr.LoginEvent += onLogin;
		Console.SetError(log);
		try
		{
			NetModuleMgr.Instance.UserLogin("uuid-42");
			StepUntil(() => log.ToString().Contains("err:"));
		}
		finally
		{
			Console.SetError(stderr);
			NetModuleMgr.LoginEvent -= onLogin;
		}

		Assert.Contains("err:", log.ToString());
		Assert.Null(login);		// called, with no reply
	}
}
