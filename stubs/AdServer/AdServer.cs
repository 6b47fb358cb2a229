// A stand-in for the house ad server, not the real one. It listens on a loopback port and is reached as
// the HTTP proxy (http_proxy), so the ad host that the game names is answered here, from each request:
// md.request.php gets fields separated by "-vg-", a click address and an image address on the same host;
// the click address with givelink=1 gets a link; the image address gets a blank PNG of the size it asks.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class AdServer
{
	public static void Main(string[] args)
	{
		Console.WriteLine("ad server on 127.0.0.1:" + Start(args.Length > 0 ? int.Parse(args[0]) : 8780));
		Thread.Sleep(Timeout.Infinite);
	}

	// Listens on the port (0: any free one) and answers in the background; returns the port.
	public static int Start(int port)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(() => { while (true) Answer(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	static void Answer(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			Uri uri = request.Length > 1 && Uri.IsWellFormedUriString(request[1], UriKind.Absolute) ? new Uri(request[1]) : new Uri("http://localhost/");
			string host = "http://" + uri.Host, query = uri.Query.TrimStart('?'), space = Query(query, "s");
			byte[] body;
			string status = "200 OK";
			if (uri.AbsolutePath == "/md.request.php")
				body = Encoding.UTF8.GetBytes("ok-vg-" + host + "/click.php?s=" + space + "-vg-" + host + "/banner.png?s=" + space + "&w=320&h=50");
			else if (uri.AbsolutePath == "/click.php" && Query(query, "givelink") == "1")
				body = Encoding.UTF8.GetBytes(host + "/landing.php?s=" + space);
			else if (uri.AbsolutePath == "/banner.png")
				body = Png(int.Parse(Query(query, "w") ?? "1"), int.Parse(Query(query, "h") ?? "1"));
			else
			{
				status = "404 Not Found";
				body = new byte[0];
			}
			byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(head, 0, head.Length);
			stream.Write(body, 0, body.Length);
		}
	}

	static string Query(string query, string name)
	{
		return query.Split('&').Where(p => p.StartsWith(name + "=")).Select(p => p.Substring(name.Length + 1)).FirstOrDefault();
	}

	// A white greyscale PNG.
	static byte[] Png(int width, int height)
	{
		MemoryStream pixels = new MemoryStream();
		using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal))
			for (int y = 0; y < height; y++)
			{
				z.WriteByte(0);
				z.Write(Enumerable.Repeat((byte)255, width).ToArray(), 0, width);
			}
		MemoryStream png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
		Chunk(png, "IHDR", Big(width).Concat(Big(height)).Concat(new byte[] { 8, 0, 0, 0, 0 }).ToArray());
		Chunk(png, "IDAT", pixels.ToArray());
		Chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	static void Chunk(Stream png, string type, byte[] data)
	{
		byte[] typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
		uint crc = 0xFFFFFFFF;
		foreach (byte b in typed)
		{
			crc ^= b;
			for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
		}
		byte[] all = Big(data.Length).Concat(typed).Concat(Big((int)~crc)).ToArray();
		png.Write(all, 0, all.Length);
	}

	static byte[] Big(int n) { return new[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n }; }
}
