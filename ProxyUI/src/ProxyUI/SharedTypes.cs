/*
 * Declares shared types only: proxy kinds with explicit byte codes, an interface for reading and
 * writing named configuration values, and session states.
 */
using System;

using Microsoft.Win32;


namespace ProxyUI
{
	enum ProxyType
	{
		/// <summary>
		/// Unknown uses 0xff, outside the range of the other codes.
		/// </summary>
		Unknown				= 0xff,

		HTTP					= 0x00,
		HTTP_WEB				= 0x01,
		SOCKS4				= 0x03,
		SOCKS4a				= 0x04,
		SOCKS5				= 0x05
	};
}

/// <summary>
/// The number, bool, enum and object getters take a default value, but the string and node getters
/// do not.
/// </summary>
public interface IConfigNode: ICloneable
{
	string			GetString(string name);
	int				GetInt(string name, int defVal);
	double			GetDouble(string name, double defVal);
	bool			GetBool(string name, bool defVal);
	Enum			GetEnum(string name, Enum defVal);

	IConfigNode		GetNode(string name);
	IConfigNode		GetSection(string name);
	IConfigNode[]	GetNodes(string name);
	bool			HasKey(string name);
	string			ResolveValue(string name);
	void			SetString(string name, string value);

	object			GetObject(string name, object defVal);
	bool			IsEmpty();
	string			Serialize();
	void			Remove(string name);
}

public enum SessionStatus
{
	Active,
	Closed,
	Blocked,
	Failed,
	Ignored
}
