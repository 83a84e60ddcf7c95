// The game server protocol's core types: the request base with its hash, the command and hash attributes, and the error reply.
using System;

namespace Protocol
{
	/// <summary>
	/// Base of every REQ_ type. NetPlayManager writes the request hash into HHSD before it serializes the request.
	/// </summary>
	public class RequestBase
	{
		[Hash]
		public string HHSD { get; set; }
	}

	/// <summary>
	/// The command a request goes to: NetPlayManager.BuildUrl posts to "{Url}/{Command}?token=...".
	/// Each REQ_X carries the command "X".
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class CommandAttribute : Attribute
	{
		public string Command { get; private set; }

		public CommandAttribute(string command)
		{
			Command = command;
		}
	}

	/// <summary>Marks the property that holds the request hash; it is left out of the hash.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class HashAttribute : Attribute
	{
	}

	/// <summary>Marks a property that is left out of the request hash.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class IgnoreHashAttribute : Attribute
	{
	}

	/// <summary>
	/// The error reply: the server answers a status other than 200 with this JSON; the client also makes one for socket errors.
	/// </summary>
	public class HelloGhostError
	{
		public int ErrorCode;
		public string ErrorMsg;
	}
}
