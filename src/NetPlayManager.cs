/*
 * Sends typed protocol requests to the game server over HTTP and passes either the decoded reply
 * or an error to callbacks. RequestCommand starts a coroutine that builds the URL from the request
 * type's CommandAttribute and the stored token. It writes an MD5 of the request's property values
 * into HHSD, serializes the request to JSON without null fields, gzips it and posts it. Socket
 * exceptions and non-200 statuses become HelloGhostError values for the failure handler, which
 * defaults to NetRevcFailManager.ResultFailInfo; a 200 body is deserialized as T2.
 */
using UnityEngine;
using System.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using Ionic.Zlib;
using Newtonsoft.Json;
using System.Reflection;

	public class NetPlayManager : MonoBehaviour
	{
		private static NetPlayManager _instance;
		private string m_token;

		/// <summary>
		/// Searches for a "NetworkMgr"-tagged object first, so one placed in a scene is used before
		/// a new one is created. A created object survives scene loads. If the tagged object has no
		/// NetPlayManager, _instance stays null and the next access searches again.
		/// </summary>
		public static NetPlayManager Instance {
			get {
				if (_instance == null) {
					GameObject go = GameObject.FindGameObjectWithTag ("NetworkMgr");    
					if (go == null) {
						go = new GameObject("NetPlayMgr");
						go.AddComponent<NetPlayManager>();
						go.tag = "NetworkMgr";
						DontDestroyOnLoad(go);
					}
			
					if ( go == null ) {
						Debug.LogError ("Not found NetPlayMgr");
						return null;
					}

					_instance = go.GetComponent<NetPlayManager> ();
				}

				return _instance;
			}
		}

		private class PacketParserNotFound : Exception
		{
			public string packetName;
			public PacketParserNotFound(string name)
			{
				packetName=name;
			}
		}

		/// <summary>
		/// Appended to every request URL as the token query value; a null token gives an empty
		/// value, since string.Format writes null as empty.
		/// </summary>
		public string token
		{
			set{
				m_token = value;
			}
			get{ return m_token;}
		}


		/// <summary>
		/// ToArray runs only after the GZipStream is disposed, because disposing flushes the last
		/// compressed block and trailer into destinationStream.
		/// </summary>
		private byte[] CompressBody(string value)
		{
			using (var sourceStream = new MemoryStream (Encoding.UTF8.GetBytes (value)))
			{
				using (var destinationStream = new MemoryStream())
				{
					using (var gzipStream = new GZipStream (destinationStream, CompressionMode.Compress))
					{
						CopyStream (sourceStream, gzipStream);
					}

					return destinationStream.ToArray();
				}
			}
		}

		/// <summary>
		/// Runs as a coroutine, and the first yield defers all work to the next frame. BuildHash
		/// must run before serialization so that HHSD is part of the JSON. The callbacks fire when
		/// UnityHTTP completes the request.
		/// </summary>
		private IEnumerator AsyncRequestCommand<T1, T2>(T1 req, Action<T2> resAction, Action<Protocol.HelloGhostError> failedFunc = null)
			where T1 : Protocol.RequestBase, new()
			where T2 : new()
		{
			yield return null;

			var request = new UnityHTTP.Request("post", BuildUrl (req));

			if (failedFunc == null) {
					failedFunc = NetRevcFailManager.Instance.ResultFailInfo;
			}

			BuildHash (req);

			var json = JsonConvert.SerializeObject (req, Newtonsoft.Json.Formatting.Indented,
				new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

			Debug.Log ("Send Data: " + json);

			var body = BuildBody (json);

			Debug.Log ("Send length : " + body.Length);

			request.bodyRaw = BuildBody (json);
			request.AddHeader ("Content-Type", "application/json");

			System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch ();

			var curCommand = GetCommand (req);

			sw.Start ();
			request.Send((sentRequest) =>
				{
					Debug.Log(string.Format("Protocol [{0}] Elapsed : {1} ms", curCommand, sw.ElapsedMilliseconds));

					if (sentRequest.exception != null)
					{
						// Only an IOException wrapping a SocketException gets a specific code;
						// every other exception falls through to the generic UNKNOWNERR below.
						if (sentRequest.exception is System.IO.IOException)
						{
							var socketException = sentRequest.exception as System.IO.IOException;
							if (socketException.InnerException is System.Net.Sockets.SocketException)
							{
								var se = (socketException.InnerException as System.Net.Sockets.SocketException);
							Debug.LogError("소켓 에러 Code: " + se.ErrorCode);
								// A timeout becomes TIMEOUT. Reset, refused and aborted all share
								// CONNREFUSED. Any other socket code becomes UNKNOWNERR, with the
								// numeric code in the message.
								switch ((System.Net.Sockets.SocketError)se.ErrorCode)
								{
								case System.Net.Sockets.SocketError.TimedOut :
									failedFunc(new Protocol.HelloGhostError() { ErrorCode = ConstantNetwork.TIMEOUT, ErrorMsg = "Timed Out." });
									break;
								case System.Net.Sockets.SocketError.ConnectionReset:
								case System.Net.Sockets.SocketError.ConnectionRefused:
								case System.Net.Sockets.SocketError.ConnectionAborted:
									failedFunc(new Protocol.HelloGhostError() { ErrorCode = ConstantNetwork.CONNREFUSED, ErrorMsg = "Connection Refused." });
									break;
								default:
									failedFunc(new Protocol.HelloGhostError() { ErrorCode = ConstantNetwork.UNKNOWNERR, ErrorMsg = string.Format("Unknown Error({0})", se.ErrorCode) });
									break;
								}

								// Returning here keeps the generic handler below from also firing
								// for the same failure.
								return;
							}
						}

						failedFunc(new Protocol.HelloGhostError() { ErrorCode = ConstantNetwork.UNKNOWNERR, ErrorMsg = "Unknown Error" });
						Debug.LogException(sentRequest.exception);
					}
					else
					{
						Debug.Log("Recv :" + sentRequest.response.Text);

						// Any non-200 status counts as failure, and its body is read as a
						// HelloGhostError; a null result reaches failedFunc as null.
						if (sentRequest.response.status != 200)
						{
							Debug.Log("HttpStatusCode:" + sentRequest.response.status);
							Debug.Log(sentRequest.response.Text);

							var resError = JsonConvert.DeserializeObject<Protocol.HelloGhostError>(sentRequest.response.Text);
							failedFunc(resError);
						}
						else
						{
							var response = JsonConvert.DeserializeObject<T2>(sentRequest.response.Text);

							sw.Reset ();
							resAction(response);

							Debug.Log(string.Format("Protocol [{0}] handle : {1} ms", curCommand, sw.ElapsedMilliseconds));
						}
					}
				});
		}

		/// <summary>
		/// Returns at once, and results arrive through the callbacks. StartCoroutine needs a live
		/// MonoBehaviour, so calls go through Instance.
		/// </summary>
		public void RequestCommand<T1, T2>(T1 req, Action<T2> resAction, Action<Protocol.HelloGhostError> failedFunc = null)
			where T1 : Protocol.RequestBase, new()
			where T2 : new()
		{
			StartCoroutine (AsyncRequestCommand<T1, T2> (req, resAction, failedFunc));
		}

		/// <summary>
		/// Reads CommandAttribute from the static type argument T, including inherited attributes.
		/// Example: Command "Login" with token "abc" gives "{Url}/Login?token=abc". A missing
		/// attribute throws, which ends the coroutine before anything is sent.
		/// </summary>
		private string BuildUrl<T>(T req)
			where T : new()
		{
			var processAttr = typeof(T).GetCustomAttributes (typeof(Protocol.CommandAttribute), true).FirstOrDefault () as Protocol.CommandAttribute;
			if (processAttr == null)
			{
				Debug.LogError ("Protocol command was not assigned.");
				throw new ArgumentException ("Command was not assgined.");
			}
			Debug.Log (string.Format("Send : {0}/{1}", NetConnetUrl.Url, processAttr.Command));
			return string.Format ("{0}/{1}?token={2}", NetConnetUrl.Url, processAttr.Command,token);
		}

		/// <summary>
		/// Uses the same lookup as BuildUrl but returns an empty string instead of throwing. In
		/// AsyncRequestCommand, BuildUrl runs first.
		/// </summary>
		private string GetCommand<T>(T req) where T : new()
		{
			var processAttr = typeof(T).GetCustomAttributes (typeof(Protocol.CommandAttribute), true).FirstOrDefault () as Protocol.CommandAttribute;
			if (processAttr == null)
			{
				Debug.LogError ("Protocol command was not assigned.");
				return string.Empty;
			}

			return processAttr.Command;
		}

		private static bool IsHashAttribute(object d)
		{
			return d is Protocol.HashAttribute || d is Protocol.IgnoreHashAttribute;
		}

		/// <summary>
		/// Concatenates, with no separators, the ToString of each public property value in
		/// GetProperties order. It skips properties tagged Hash or IgnoreHash, properties of
		/// generic type such as lists, and null values. Example: Id = 7 and Name = "ab" give "7ab",
		/// and the MD5 hex of that string goes into HHSD.
		/// </summary>
		private void ComputeRequestHash(Protocol.RequestBase instance)
		{
			var sb = new StringBuilder ();

			foreach (var info in instance.GetType ().GetProperties ()) {
				var attrs = info.GetCustomAttributes (true);
				if (attrs.Any (IsHashAttribute))
					continue;
				
				if (info.PropertyType.IsGenericType)
					continue;

				var value = info.GetGetMethod ().Invoke (instance, null);
				if (value != null)
					sb.Append (value.ToString ());
			}

			instance.HHSD = GetMd5Hash (sb.ToString());
		}

		private string ToBase64(string source)
		{
			byte[] bytes = Encoding.Default.GetBytes(source);
			return Convert.ToBase64String(bytes);
		}
		private byte[] BuildBody(string value)
		{
			return CompressBody(value);
		}

		private void BuildHash(Protocol.RequestBase instance)
		{
			ComputeRequestHash (instance);
		}

		private string encode(string source)
		{
			return ToBase64(source);
		}

		/// <summary>
		/// Hashes the UTF-8 bytes and writes each byte as two lowercase hex digits, so 0x0A becomes
		/// "0a". Sixteen bytes already give 32 characters.
		/// </summary>
		private static string ComputeMd5(string strToEncrypt)
		{
			System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
			byte[] bytes = ue.GetBytes(strToEncrypt);

			// hash bytes
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			byte[] hashBytes = md5.ComputeHash(bytes);

			// Convert the hash bytes to a string (base 16)
			string hashString = "";

			for (int i = 0; i < hashBytes.Length; i++)
			{
				hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
			}

			return hashString.PadLeft(32, '0');
		}

		private static string GetMd5Hash(string strToEncrypt)
		{
			return ComputeMd5 (strToEncrypt);
		}

		/// <summary>
		/// Copies in 4096-byte chunks until Read returns 0; neither stream is closed or rewound.
		/// </summary>
		public static void CopyStream(Stream src, Stream dest)
		{
			var bytes = new byte[4096];
			int cnt;

			while ((cnt = src.Read(bytes, 0, bytes.Length)) != 0)
			{
				dest.Write(bytes, 0, cnt);
			}
		}

		/// <summary>
		/// Copies the contents of input to output. Doesn't close either stream.
		/// </summary>
		public static void CopyTo(Stream src, Stream dest)
		{
			CopyStream (src, dest);
		}

		/// <summary>
		/// Polls once per frame until the WWW finishes. It then calls callback with the text if
		/// error is null or empty, or otherwise callback2 with the error and any text received.
		/// </summary>
		private IEnumerator SendPostData(string url, WWWForm form, Action<string> callback, Action<string, string> callback2)
		{
			WWW www = new WWW(url, form.data);

			while(!www.isDone) {
                yield return null;
			}

			if(string.IsNullOrEmpty(www.error)) {
				callback(www.text);
			} else {
				callback2(www.error, www.text);
			}
		}

		private IEnumerator SendFinishRequest(string url, Action<string> callback, Action<string, string> callback2)
		{
			// Prefixes the base URL and sends without form data; completion works as in
			// SendPostData.
			WWW www = new WWW(NetConnetUrl.Url + url);

			while(!www.isDone) {
                yield return null;
			}
			
			if(string.IsNullOrEmpty(www.error)) {
				callback(www.text);
			} else {
				callback2(www.error, www.text);
			}
		}

		private IEnumerator SendFinishRequestPost(string url, WWWForm form, Action<string> callback, Action<string, string> callback2)
		{
			WWW www = new WWW(url, form.data);

			while(!www.isDone) {
                yield return null;
			}
			
			if(string.IsNullOrEmpty(www.error)) {
				callback(www.text);
			} else {
				callback2(www.error, www.text);
			}
		}
	}
