// Stand-in for the Windows Script Host shell object (IWshRuntimeLibrary.WshShell, a COM object), which can't
// be had here: only CreateShortcut. There is no COM and no .lnk format here. As the COM object does, the
// shortcut answers whatever COM interface the caller casts it to, by the dispatch ids of that interface's
// members; its Save (dispatch id 2001) writes the properties set to the shortcut path as a small plain file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace IWshRuntimeLibrary
{
	public class WshShell
	{
		/// <summary>The shortcut at the given path; nothing reaches the file until its Save runs.</summary>
		public object CreateShortcut(string pathLink)
		{
			return new Shortcut(pathLink).GetTransparentProxy();
		}

		private interface IShortcut
		{
		}

		private sealed class Shortcut : RealProxy, IRemotingTypeInfo
		{
			private const int SaveDispId = 2001;
			private readonly string _path;
			private readonly SortedDictionary<int, KeyValuePair<string, object>> _properties =
				new SortedDictionary<int, KeyValuePair<string, object>>();

			public Shortcut(string path)
				: base(typeof(IShortcut))
			{
				_path = path;
			}

			public string TypeName { get; set; }

			public bool CanCastTo(Type fromType, object o)
			{
				return fromType.IsInterface && fromType.IsImport;
			}

			public override IMessage Invoke(IMessage msg)
			{
				var call = (IMethodCallMessage) msg;
				var dispId = (DispIdAttribute) Attribute.GetCustomAttribute(call.MethodBase, typeof(DispIdAttribute));
				if (dispId == null)
					return NotFound(call);
				object result = null;
				if (dispId.Value == SaveDispId)
					File.WriteAllLines(_path, new[] {"[Shortcut]"}.Concat(_properties.Values.Select(p => p.Key + "=" + p.Value)));
				else if (call.MethodName.StartsWith("set_"))
					_properties[dispId.Value] = new KeyValuePair<string, object>(call.MethodName.Substring(4), call.Args[0]);
				else if (call.MethodName.StartsWith("get_"))
					result = _properties.TryGetValue(dispId.Value, out var property) ? property.Value : null;
				else
					return NotFound(call);
				return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
			}

			private static IMessage NotFound(IMethodCallMessage call)
			{
				return new ReturnMessage(new COMException("Member not found: " + call.MethodName, unchecked((int) 0x80020003)), call);
			}
		}
	}
}
