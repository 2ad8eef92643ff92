// Stand-in for the DevExpress suite, which no registry serves: own code written from HomeFinance's
// callers on System.Windows.Forms, holding only the members that they use. Not the maker's code.
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
	public enum FormatType { None, Numeric }

	public enum DefaultBoolean { False, Default }

	/// <summary>How a grid column turns a value into text.</summary>
	public class FormatInfo
	{
		public FormatType FormatType { get; set; }
		public string FormatString { get; set; }

		public string GetDisplayText(object value)
		{
			// Like the suite, a date with no format of its own shows as a short date.
			if (value is System.DateTime && FormatType == FormatType.None)
				return ((System.DateTime)value).ToShortDateString();
			var formattable = value as IFormattable;
			if (formattable != null && FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
				return formattable.ToString(FormatString, null);
			return value == null ? string.Empty : value.ToString();
		}
	}

	/// <summary>Look only: kept, not painted.</summary>
	public class AppearanceObject
	{
		public Color ForeColor { get; set; }
		public AppearanceOptions Options { get; } = new AppearanceOptions();
	}

	public class AppearanceOptions
	{
		public bool UseForeColor { get; set; }
	}

	/// <summary>The serialized images of an ImageCollection; the glyphs are blank here, so it stays null.</summary>
	public class ImageCollectionStreamer
	{
	}

	public class ImageCollection : Component, ISupportInitialize
	{
		public ImageCollection(IContainer container)
		{
			container.Add(this);
		}

		public ImageCollectionStreamer ImageStream { get; set; }

		public ImageKeys Images { get; } = new ImageKeys();

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class ImageKeys
	{
		public void SetKeyName(int index, string name) { }
	}
}
