/*
 * Checks whether a string compiles as an XPath expression, using a shared pool of navigators over
 * an empty XmlDocument. Under a static lock, each call claims a free pooled validator or adds a
 * new one, alternating between searching from the end and from the start. After compiling, the
 * call marks the validator free again.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.XPath;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities
{
	internal sealed class XPathValidator
	{
		// ReSharper disable once InconsistentNaming
		private static readonly object Sync;

		private readonly XPathNavigator _xPathNavigator = new XmlDocument().CreateNavigator();

		/// <summary>
		/// False while a call is using this validator; a newly created one starts out claimed.
		/// </summary>
		private bool _free;

		private static readonly List<XPathValidator> Validators;
		
		/// <summary>
		/// Flips on every pooled search to alternate the search direction.
		/// </summary>
		private static bool _findLast;
		
		private XPathValidator()
		{
		}

		static XPathValidator()
		{
			Sync = new object();
			Validators = new List<XPathValidator>();
		}
		
		[PublicAPI]
		[ContractAnnotation("null=>false; =>true,xPath:notnull; =>false")]
		[SuppressMessage
		(
			category: "Microsoft.Design",
			checkId: "CA1031:DoNotCatchGeneralExceptionTypes",
			Justification =
				"Not interested in different failure types, just the boolean."
		)]
		internal static bool ValidateXPath(string xPath)
		{
			// Null, empty or whitespace input is rejected before the pool is touched.
			if (string.IsNullOrWhiteSpace(xPath))
			{
				return false;
			}
			
			// Use a free validator, alternately searching from the end and from the start.
			// Create new validator if none free
			
			XPathValidator validator = null;
			
			try
			{
				lock (Sync)
				{
					if (_findLast)
					{
						// Preferring highest index validators
						 
						validator = Validators.FindLast(c => c._free);
						_findLast = false;
					}
					else
					{
						// Preferring lowest index validators
						
						validator = Validators.Find(c => c._free);
						_findLast = true;
					}
					
					if (validator != null)
					{
						validator._free = false;
					}
					else
					{
						Validators.Add(validator = new XPathValidator());
					}
				}
				
				try
				{
					// Any compile exception counts as invalid; the compiled expression itself is
					// discarded.
					validator._xPathNavigator.Compile(xPath);
				}
				catch
				{
					return false;
				}

				return true;
			}
			finally
			{
				// validator is null only if claiming failed, so there is nothing to release.
				if (validator != null)
				{
					validator._free = true;
				}
			}
		}
	}
}
