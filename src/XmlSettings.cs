using System;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml.Serialization;

namespace SansaImageConverter
{
    /// <summary>
    /// The conversion settings, as read from an XML file.
    /// </summary>
    public class XmlSettings
    {
        /// <summary>
        /// Write to PlayerPath/PHOTO instead of ExportPath.
        /// </summary>
        public bool CopyToPlayer { get; set; }

        /// <summary>
        /// Where the player is mounted.
        /// </summary>
        public String PlayerPath { get; set; }

        /// <summary>
        /// Folder that gets the converted folders when CopyToPlayer is off.
        /// </summary>
        public String ExportPath { get; set; }

        /// <summary>
        /// Rotate landscape images.
        /// </summary>
        public bool RotateImages { get; set; }

        /// <summary>
        /// (1) Stretch or (2) Letterbox.
        /// </summary>
        public int Sizing { get; set; }

        /// <summary>
        /// Interpolation mode used when scaling.
        /// </summary>
        public InterpolationMode Quality { get; set; }

        /// <summary>
        /// Reads the settings from an XML file.
        /// </summary>
        /// <param name="fileName">Settings file.</param>
        /// <returns>The settings it holds.</returns>
        public static XmlSettings Load(String fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(XmlSettings));
            using (FileStream stream = File.OpenRead(fileName))
            {
                return (XmlSettings)serializer.Deserialize(stream);
            }
        }
    }
}
