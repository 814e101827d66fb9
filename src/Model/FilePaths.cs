/*
 * Maps string keys to paths, as read from a FilePaths XML document where each FilePath element
 * holds a Key and a Value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    [XmlRoot(ElementName = "FilePaths")]
    public class FilePaths
    {
        private List<FilePath> _filePathCollection = null;

        [XmlElement(Type = typeof(FilePath), ElementName = "FilePath")]
        public List<FilePath> FilePathCollection
        {
            get
            {
                return _filePathCollection;
            }
            set
            {
                _filePathCollection = value;
            }
        }

        public string GetPath(string key)
        {
            // Returns the Value of the first entry with the given key, or null when none matches.
            // The collection starts null, so it must be set first or Where throws.
            var path = _filePathCollection.Where(s => s.Key == key).Select(s => s.Value).FirstOrDefault();
            return path;
        }
    }
    public class FilePath
    {
        public string Key { get;set; }
        public string Value { get; set; }
    }
}
