// Stand-in for the UnityHTTP plug-in (Request, Response): real HTTP through HttpClient; the callback runs on the frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Net.Http;
using System.Threading.Tasks;
using Plugins;

namespace UnityHTTP
{
	public class Request
	{
		static readonly HttpClient client = new HttpClient();

		readonly string method;
		readonly string uri;
		readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();

		public byte[] bodyRaw;
		public Response response;
		public Exception exception;

		public Request(string method, string uri)
		{
			this.method = method;
			this.uri = uri;
		}

		public void AddHeader(string name, string value)
		{
			headers.Add(new KeyValuePair<string, string>(name, value));
		}

		// Either response or exception is set when the callback runs.
		public void Send(Action<Request> callback)
		{
			FrameLoop owner = FrameLoop.EnsureHost();
			Task.Run(async () =>
			{
				try
				{
					HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method.ToUpperInvariant()), uri);
					if (bodyRaw != null)
					{
						message.Content = new ByteArrayContent(bodyRaw);
					}
					foreach (KeyValuePair<string, string> header in headers)
					{
						if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
						{
							message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
						}
					}
					using (HttpResponseMessage answer = await client.SendAsync(message))
					{
						response = new Response();
						response.status = (int)answer.StatusCode;
						response.Text = await answer.Content.ReadAsStringAsync();
					}
				}
				catch (HttpRequestException e) when (e.InnerException is SocketException)
				{
					// Unity's HTTP library throws a failed connection as an IOException around a SocketException whose code is the SocketError.
					exception = new IOException(e.Message, new MonoSocketException(((SocketException)e.InnerException).SocketErrorCode));
				}
				catch (Exception e)
				{
					exception = e;
				}
				if (callback != null)
				{
					FrameLoop.Post(owner, () => callback(this));
				}
			});
		}
	}

	// Unity's Mono gives a socket error's code as its SocketError number on every platform.
	class MonoSocketException : SocketException
	{
		public MonoSocketException(SocketError error) : base((int)error) { }

		public override int ErrorCode { get { return (int)SocketErrorCode; } }
	}

	public class Response
	{
		public int status;
		public string Text;
	}
}
