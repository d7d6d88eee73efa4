using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

/// <summary>
/// The asset-bundle server as the tests and the example run it: serves the files put into Files
/// (name, bytes) over HTTP from an HttpListener on 127.0.0.1, on a free port. Unknown names are 404.
/// </summary>
public sealed class FileServer : IDisposable
{
	public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
	public readonly string Url;
	public int Requests;
	private readonly HttpListener m_listener = new HttpListener();

	public FileServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		m_listener.Prefixes.Add(Url);
		m_listener.Start();
		Task.Run(Serve);
	}

	/// <summary>
	/// Adds a file and the patch list line for it: name, bytes, CRC32, hash, world-map area.
	/// </summary>
	public string Add(string name, byte[] data, int area)
	{
		ReuseCrc32 crc = new ReuseCrc32();
		crc.ComputeHash(data, 0, data.Length);
		lock (Files)
			Files[name] = data;
		return string.Join("\t", name, data.Length, BitConverter.ToUInt32(crc.Hash, 0), "0123456789abcdef0123456789abcdef", area);
	}

	private async Task Serve()
	{
		while (m_listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await m_listener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}

			byte[] data;
			lock (Files)
			{
				Requests++;
				Files.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out data);
			}

			try
			{
				context.Response.StatusCode = data == null ? 404 : 200;
				if (data != null)
				{
					context.Response.ContentLength64 = data.Length;
					context.Response.OutputStream.Write(data, 0, data.Length);
				}
				context.Response.Close();
			}
			catch (Exception)
			{
			}
		}
	}

	public void Dispose()
	{
		m_listener.Close();
	}
}
