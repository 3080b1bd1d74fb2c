// Stand-in for the Vintasoft TWAIN SDK, which can't be had here: only the members the client calls.
// There is no TWAIN here: the device list holds one stand-in flatbed scanner whose acquisition yields a
// blank white page (A4) at the resolution that was set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Vintasoft.Twain
{
	public enum PixelType
	{
		BW,
		Gray
	}

	public enum UnitOfMeasure
	{
		Inches
	}

	public enum DuplexMode
	{
		None
	}

	public enum ImageFileFormat
	{
		Tiff,
		Pdf
	}

	public enum AcquireModalState
	{
		/// <summary>No acquisition runs (any more).</summary>
		None,
		ImageAcquired,
		TransferCompleted,
		/// <summary>The acquisition failed; the device's ErrorString tells why.</summary>
		Exception
	}

	public sealed class Resolution
	{
		/// <summary>Dots per unit; inches are the only unit.</summary>
		public Resolution(float horizontal, float vertical, UnitOfMeasure unit)
		{
			Horizontal = horizontal;
			Vertical = vertical;
		}

		internal float Horizontal { get; }
		internal float Vertical { get; }
	}

	/// <summary>
	/// Licence registration of the SDK. The stand-in needs no licence, so it accepts the call and keeps
	/// nothing; it makes no licence of the client pass.
	/// </summary>
	public class TwainGlobalSettings
	{
		public void Register(string user, string email, string key)
		{
		}
	}

	public sealed class DeviceManager : IDisposable
	{
		private DeviceCollection _devices;

		public DeviceCollection Devices
		{
			get { return _devices ?? throw new InvalidOperationException("The device manager is not open."); }
		}

		public void Open()
		{
			if (_devices == null)
				_devices = new DeviceCollection(new Device());
		}

		public void Close()
		{
			_devices = null;
		}

		public void Dispose()
		{
			Close();
		}
	}

	public sealed class DeviceCollection : IEnumerable<Device>
	{
		private readonly List<Device> _devices;
		private int _currentIndex;

		internal DeviceCollection(params Device[] devices)
		{
			_devices = new List<Device>(devices);
		}

		public int CurrentIndex
		{
			get { return _currentIndex; }
			set
			{
				if (value < 0 || value >= _devices.Count)
					throw new ArgumentOutOfRangeException(nameof(value));
				_currentIndex = value;
			}
		}

		public Device Current
		{
			get { return _devices[_currentIndex]; }
		}

		public IEnumerator<Device> GetEnumerator()
		{
			return _devices.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public sealed class DeviceInfo
	{
		public string ProductName { get; } = "Stand-in scanner (blank pages)";
		public string TwainVersion { get; } = "2.4";
	}

	/// <summary>The stand-in is a flatbed: it reports no feeder; the settings are kept as set.</summary>
	public sealed class DocumentFeeder
	{
		public bool Enabled { get; set; }
		public DuplexMode DuplexMode { get; } = DuplexMode.None;
		public bool DuplexEnabled { get; set; }
	}

	public sealed class AcquiredImages
	{
		private readonly List<AcquiredImage> _images = new List<AcquiredImage>();

		public AcquiredImage Last
		{
			get { return _images.Count == 0 ? null : _images[_images.Count - 1]; }
		}

		internal void Add(AcquiredImage image)
		{
			_images.Add(image);
		}

		internal void Clear()
		{
			foreach (var image in _images)
				image.Bitmap.Dispose();
			_images.Clear();
		}
	}

	public sealed class AcquiredImage
	{
		private readonly PixelType _pixelType;

		internal AcquiredImage(Bitmap bitmap, PixelType pixelType)
		{
			Bitmap = bitmap;
			_pixelType = pixelType;
		}

		internal Bitmap Bitmap { get; }

		/// <summary>
		/// Saves the page into the stream; a stream that already holds a TIFF or PDF of earlier pages gets this
		/// page added as the next one.
		/// </summary>
		public void Save(Stream stream, ImageFileFormat format)
		{
			if (format == ImageFileFormat.Tiff)
				ImageFileWriters.AddTiffPage(stream, Bitmap, _pixelType);
			else
				ImageFileWriters.AddPdfPage(stream, Bitmap);
		}
	}

	public sealed class Device : IDisposable
	{
		private const float PageWidthInches = 8.27f, PageHeightInches = 11.69f;

		private readonly Queue<AcquireModalState> _nextSteps = new Queue<AcquireModalState>();
		private bool _open;

		public DeviceInfo Info { get; } = new DeviceInfo();
		/// <summary>The stand-in has no user interface of its own; the settings are kept as set.</summary>
		public bool ShowUI { get; set; }
		public bool ModalUI { get; set; }
		public bool DisableAfterAcquire { get; set; }
		public PixelType PixelType { get; set; } = PixelType.BW;
		public UnitOfMeasure UnitOfMeasure { get; set; } = UnitOfMeasure.Inches;
		public Resolution Resolution { get; set; } = new Resolution(300, 300, UnitOfMeasure.Inches);
		public bool FeederPresent { get; } = false;
		public DocumentFeeder DocumentFeeder { get; } = new DocumentFeeder();
		/// <summary>The number of pages to transfer (-1 for all); the flatbed has one page each time.</summary>
		public int XferCount { get; set; } = -1;
		public AcquiredImages AcquiredImages { get; } = new AcquiredImages();
		public string ErrorString { get; private set; }

		public void Open()
		{
			_open = true;
		}

		public void Close()
		{
			_open = false;
			_nextSteps.Clear();
		}

		public void Dispose()
		{
			Close();
			AcquiredImages.Clear();
		}

		/// <summary>
		/// Runs the acquisition one step per call: the page (ImageAcquired), then TransferCompleted, then
		/// None; a device that is not open gives Exception, then None.
		/// </summary>
		public AcquireModalState AcquireModal()
		{
			if (_nextSteps.Count > 0)
				return _nextSteps.Dequeue();
			if (!_open)
			{
				ErrorString = "The device is not open.";
				_nextSteps.Enqueue(AcquireModalState.None);
				return AcquireModalState.Exception;
			}
			AcquiredImages.Add(new AcquiredImage(ScanBlankPage(), PixelType));
			_nextSteps.Enqueue(AcquireModalState.TransferCompleted);
			_nextSteps.Enqueue(AcquireModalState.None);
			return AcquireModalState.ImageAcquired;
		}

		private Bitmap ScanBlankPage()
		{
			var bitmap = new Bitmap((int) (PageWidthInches * Resolution.Horizontal), (int) (PageHeightInches * Resolution.Vertical),
				PixelFormat.Format24bppRgb);
			bitmap.SetResolution(Resolution.Horizontal, Resolution.Vertical);
			using (var g = Graphics.FromImage(bitmap))
				g.Clear(Color.White);
			return bitmap;
		}
	}
}
