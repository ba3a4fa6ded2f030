// Stand-in for the macOS distributed objects (NSConnection, NSPort): a connection vends its root
// object under a name, and another process gets a proxy of it by that name. The name server is a
// folder, <temp>/NSConnection, with one file per name that holds the vending connection's port on
// 127.0.0.1. Each call goes over TCP as the method's name and its arguments (strings, numbers,
// booleans, characters, NSString, NSNumber, NSNull, dictionaries and arrays of them); the vending
// side calls the root object's public method of that name and arguments and sends back its result
// or its error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;

namespace Foundation
{
	public class NSPort : NSObject
	{
		public static NSPort Create()
		{
			return new NSPort();
		}
	}

	public class NSConnection : NSObject
	{
		TcpListener listener;
		string registeredName;

		NSConnection()
		{
		}

		public NSObject RootObject { get; set; }
		public double ReplyTimeout { get; set; }
		public double RequestTimeout { get; set; }

		static string NameFile(string name)
		{
			return Path.Combine(Path.GetTempPath(), "NSConnection", name);
		}

		public static NSConnection Create(NSPort receivePort, NSPort sendPort)
		{
			return new NSConnection();
		}

		public bool RegisterName(string name)
		{
			if (listener == null)
			{
				listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
			}
			Directory.CreateDirectory(Path.GetDirectoryName(NameFile(name)));
			File.WriteAllText(NameFile(name), ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
			registeredName = name;
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => Invalidate();
			return true;
		}

		/// <summary>
		/// Serves the callers on background threads, one for each caller.
		/// </summary>
		public void RunInNewThread()
		{
			new Thread(Accept) { IsBackground = true, Name = "NSConnection " + registeredName }.Start();
		}

		public void Invalidate()
		{
			if (registeredName != null)
			{
				File.Delete(NameFile(registeredName));
				registeredName = null;
			}
			listener?.Stop();
		}

		/// <summary>
		/// A proxy of the root object vended under the name, or null when no connection has
		/// registered the name.
		/// </summary>
		public static T GetRootProxy<T>(string name, string hostName) where T : class
		{
			int port;
			if (!File.Exists(NameFile(name)) || !int.TryParse(File.ReadAllText(NameFile(name)), out port))
			{
				return null;
			}
			var client = new TcpClient();
			try
			{
				client.Connect(IPAddress.Loopback, port);
			}
			catch (SocketException)
			{
				return null;
			}
			return (T)new RemoteProxy(typeof(T), client).GetTransparentProxy();
		}

		void Accept()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}

		void Serve(TcpClient client)
		{
			using (client)
			{
				var reader = new BinaryReader(client.GetStream());
				var writer = new BinaryWriter(client.GetStream());
				while (true)
				{
					string method;
					object[] args;
					try
					{
						method = reader.ReadString();
						args = new object[reader.ReadInt32()];
						for (int i = 0; i < args.Length; i++)
						{
							args[i] = Wire.Read(reader);
						}
					}
					catch (IOException)
					{
						return;
					}
					object result = null;
					string error = null;
					try
					{
						result = Find(RootObject.GetType(), method, args).Invoke(RootObject, args);
					}
					catch (TargetInvocationException e)
					{
						error = e.InnerException.ToString();
					}
					catch (Exception e)
					{
						error = e.ToString();
					}
					writer.Write(error == null);
					if (error == null)
					{
						Wire.Write(writer, result);
					}
					else
					{
						writer.Write(error);
					}
					writer.Flush();
				}
			}
		}

		static MethodInfo Find(Type type, string name, object[] args)
		{
			var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(m =>
			{
				var parameters = m.GetParameters();
				return m.Name == name && parameters.Length == args.Length && parameters.Select((p, i) => !p.ParameterType.IsByRef
					&& (args[i] == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(args[i]))).All(ok => ok);
			});
			if (method == null)
			{
				throw new MissingMethodException(type.FullName, name);
			}
			return method;
		}

		class RemoteProxy : RealProxy
		{
			readonly TcpClient client;

			internal RemoteProxy(Type type, TcpClient client)
				: base(type)
			{
				this.client = client;
			}

			public override IMessage Invoke(IMessage msg)
			{
				var call = (IMethodCallMessage)msg;
				var method = (MethodInfo)call.MethodBase;
				try
				{
					object result;
					lock (client)
					{
						var writer = new BinaryWriter(client.GetStream());
						writer.Write(call.MethodName);
						writer.Write(call.ArgCount);
						foreach (var arg in call.Args)
						{
							Wire.Write(writer, arg);
						}
						writer.Flush();
						var reader = new BinaryReader(client.GetStream());
						if (!reader.ReadBoolean())
						{
							throw new InvalidOperationException("The remote object failed: " + reader.ReadString());
						}
						result = Wire.Read(reader);
					}
					if (result != null && method.ReturnType != typeof(void) && !method.ReturnType.IsInstanceOfType(result))
					{
						result = Convert.ChangeType(result, method.ReturnType);
					}
					return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
				}
				catch (Exception e)
				{
					return new ReturnMessage(e, call);
				}
			}
		}

		static class Wire
		{
			internal static void Write(BinaryWriter writer, object value)
			{
				switch (value)
				{
					case null: writer.Write((byte)0); break;
					case string s: writer.Write((byte)1); writer.Write(s); break;
					case int i: writer.Write((byte)2); writer.Write(i); break;
					case uint u: writer.Write((byte)3); writer.Write(u); break;
					case long l: writer.Write((byte)4); writer.Write(l); break;
					case short h: writer.Write((byte)5); writer.Write(h); break;
					case bool b: writer.Write((byte)6); writer.Write(b); break;
					case char c: writer.Write((byte)7); writer.Write((ushort)c); break;
					case double d: writer.Write((byte)8); writer.Write(d); break;
					case NSString ns: writer.Write((byte)9); writer.Write(ns.ToString()); break;
					case NSNumber n: writer.Write((byte)10); writer.Write(n.DoubleValue); break;
					case NSNull _: writer.Write((byte)11); break;
					case NSDictionary dictionary:
						writer.Write((byte)(dictionary is NSMutableDictionary ? 13 : 12));
						writer.Write(dictionary.Count());
						foreach (var pair in dictionary)
						{
							Write(writer, pair.Key);
							Write(writer, pair.Value);
						}
						break;
					case NSArray array:
						writer.Write((byte)14);
						writer.Write((int)array.Count);
						for (nuint i = 0; i < array.Count; i++)
						{
							Write(writer, array.GetItem<NSObject>(i));
						}
						break;
					default: throw new NotSupportedException("Distributed objects cannot pass a " + value.GetType());
				}
			}

			internal static object Read(BinaryReader reader)
			{
				switch (reader.ReadByte())
				{
					case 0: return null;
					case 1: return reader.ReadString();
					case 2: return reader.ReadInt32();
					case 3: return reader.ReadUInt32();
					case 4: return reader.ReadInt64();
					case 5: return reader.ReadInt16();
					case 6: return reader.ReadBoolean();
					case 7: return (char)reader.ReadUInt16();
					case 8: return reader.ReadDouble();
					case 9: return new NSString(reader.ReadString());
					case 10: return new NSNumber(reader.ReadDouble());
					case 11: return NSNull.Null;
					case 12:
					case 13:
						var count = reader.ReadInt32();
						var dictionary = new NSMutableDictionary();
						for (int i = 0; i < count; i++)
						{
							var key = (NSObject)Read(reader);
							dictionary.Add(key, (NSObject)Read(reader));
						}
						return dictionary;
					case 14:
						var items = new NSObject[reader.ReadInt32()];
						for (int i = 0; i < items.Length; i++)
						{
							items[i] = (NSObject)Read(reader);
						}
						return NSArray.FromNSObjects(items);
					default: throw new InvalidDataException("Unknown value on the connection");
				}
			}
		}
	}
}
