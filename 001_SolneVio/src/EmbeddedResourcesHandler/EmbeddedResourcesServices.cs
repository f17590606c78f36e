/*
 * Reads resources embedded in the assembly given to the constructor, finding each one by the
 * ending of its manifest resource name. It returns the resource's text, that text split into
 * lines, or a MemoryStream copy of its bytes with the resource's extension. A name that matches
 * nothing yields null, an empty list, or a null stream with a null extension.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;

namespace EmbeddedResourcesHandler
{
    public class EmbeddedResourcesServices
    {
        /// <summary>
        /// Every lookup searches this assembly; it is set once, in the constructor.
        /// </summary>
        private Assembly assembly;
        public EmbeddedResourcesServices(Assembly thisAssembly)
        {
            this.assembly = thisAssembly;
        }
        public string GetFileString(string filename)
        {  
            // The first manifest name that ends with filename is used, so asking for Orders.sql
            // can also match a name ending in OldOrders.sql, whichever the manifest lists first.
            var resourceName = assembly.GetManifestResourceNames()
                .Where(n => n.EndsWith(filename))
                .FirstOrDefault();
            if (resourceName == null) { return null; }
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
        public List<string> GetFileLines(string filename)
        {
            var contents = GetFileString(filename);
            if (contents == null) { return new List<string>(); }
            // Each \r and each \n splits on its own, so Windows line endings leave an empty entry
            // between lines; the callers in TableStructure drop empty entries.
            var lines = contents.Split(new[] { '\r', '\n' }).ToList();
            return lines;
        }
        public MemoryStream GetStreamedFile(string filename, out string fileExtension)
        {
            var resourceName = assembly.GetManifestResourceNames()
               .Where(n => n.EndsWith(filename))
               .FirstOrDefault();
            
            if (resourceName == null) { fileExtension = null; return null; }
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                // Path.GetExtension keeps the leading dot, giving ".csv" for a resource name
                // ending in .csv.
                fileExtension = Path.GetExtension(resourceName);

                return ToMemoryStream(stream);
            }
        }
        static MemoryStream ToMemoryStream(Stream input)
        {
            try
            {                                         // Read and write in
                byte[] block = new byte[0x1000];       // blocks of 4K.
                MemoryStream ms = new MemoryStream();
                while (true)
                {
                    int bytesRead = input.Read(block, 0, block.Length);
                    if (bytesRead == 0) return ms;
                    ms.Write(block, 0, bytesRead);
                }
            }
            finally { }
        }
    }
}
