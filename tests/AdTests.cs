/*
 * Checks the house ad end to end. Every HTTP fetch the game makes goes through a local proxy: by
 * default the port AdServer.Start returns, and in one test a fixed-reply listener instead. Each
 * test restarts the program, clicks screen points, then reads the banner, which objects are in the
 * scene and the printed OpenURL lines.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The house ad through the ad server stand-in, reached as the proxy, the ads panel and the 'more games' links.
public class AdTests
{
	/// <summary>
	/// Static, so it is started once and shared by every test in the class; the int it returns is
	/// used as the proxy port.
	/// </summary>
	static readonly int adServer = AdServer.Start(0);

	/// <summary>
	/// xUnit builds a new instance for each test, so each one starts with an empty preferences
	/// file, the default proxy and a program already run for two frames.
	/// </summary>
	public AdTests()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.GetTempFileName());
		// DefaultProxy is process-wide and WWW makes a new HttpClient for each fetch, so every
		// address, whatever its host, is sent to this port.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + adServer);
		Program.Start();
		Program.Command("frames 2");
	}

	static UITexture Banner() { return GameObject.Find("banner").GetComponent<UITexture>(); }

	// A proxy that gives every request the same reply.
	static int Replying(string body)
	{
		// Port 0 lets the system pick a free port, which is read back from LocalEndpoint at the
		// end.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(() =>
		{
			// Serves forever; IsBackground keeps this thread from holding the test process open.
			while (true)
				using (TcpClient client = listener.AcceptTcpClient())
				{
					StreamReader reader = new StreamReader(client.GetStream());
					// Reads the request line and headers up to the blank line that ends them,
					// before answering.
					while (!string.IsNullOrEmpty(reader.ReadLine())) { }
					// Content-Length counts characters, which here equals the byte count because
					// the body is ASCII-encoded.
					byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
					client.GetStream().Write(reply, 0, reply.Length);
				}
		}) { IsBackground = true }.Start();
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	[Fact]
	public void TheBannerIsFetchedAndShownAtItsImageSizeAndItsTapOpensTheLink()
	{
		Program.Command("click 85 740");
		// LoadImageIntoTexture reads 320 by 50 from the PNG header, so these asserts show the
		// fetched image reached the banner's texture.
		Assert.Equal(320, Banner().material.mainTexture.width);
		Assert.Equal(50, Banner().material.mainTexture.height);
		Assert.Contains("OpenURL http://jalberex.welbevel.com/landing.php?s=YOUR_AD_SPACE_ID", GameTests.Output("send banner OnClick"));
	}

	/// <summary>
	/// Each reply is malformed: the first carries one address, and the second carries two, the
	/// first of which is not HTTP.
	/// </summary>
	[Theory]
	[InlineData("ok-vg-http://jalberex.welbevel.com/click.php")]
	[InlineData("ok-vg-ftp://jalberex.welbevel.com/click.php-vg-http://jalberex.welbevel.com/banner.png")]
	public void ABadReplyLeavesNoBannerAndATapOpensNothing(string reply)
	{
		// Replaces the proxy for this test only; the next constructor sets the default again.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + Replying(reply));
		Program.Command("click 85 740");
		Assert.Null(Banner());
		Assert.DoesNotContain("OpenURL", GameTests.Output("send banner OnClick"));
	}

	[Fact]
	public void ThePanelSpawnsAndDestroysTheHouseAdAndShowsAndRemovesTheAdMobBanner()
	{
		Program.Command("click 85 740");
		Assert.NotNull(GameObject.Find("housead"));
		// These points are the panel's other controls: one removes the house ad, and the next two
		// show and then hide the banner on the object Instance returns.
		Program.Command("click 85 540");
		Assert.Null(GameObject.Find("housead"));
		Program.Command("click 235 640");
		Assert.True(AdmobAd.Instance().bannerShown);
		Program.Command("click 235 540");
		Assert.False(AdmobAd.Instance().bannerShown);
	}

	[Fact]
	public void EachMoreGamesColliderOpensTheStoreAndAClickBesideDoesNot()
	{
		// Clicks are in pixels from the bottom-left; the point 120 pixels higher misses the
		// collider.
		Assert.Contains("OpenURL market://search?q=pub:JalbeRex", GameTests.Output("click 1180 80"));
		Assert.DoesNotContain("OpenURL", GameTests.Output("click 1180 200"));
		// After this panel click, a second link at mid-screen is checked the same way.
		Program.Command("click 85 640");
		Assert.Contains("OpenURL market://search?q=pub:JalbeRex", GameTests.Output("click 640 200"));
		Assert.DoesNotContain("OpenURL", GameTests.Output("click 640 300"));
	}
}
