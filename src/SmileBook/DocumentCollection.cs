/*
 * Keeps Document objects by name in a Hashtable and keeps their names in a List in the order they
 * were added, so a document can be fetched by name or by position. Add and the name setter record
 * a name in the list only when it is new. Remove drops the name from both stores, which shifts
 * every later position down by one. Both stores must hold the same names, so every change touches
 * both.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace SmileBook
{
    class DocumentCollection
    {
        /// <summary>
        /// Key is the document name and value is the Document; the name indexer casts values read
        /// from here.
        /// </summary>
        Hashtable DocumentList = new Hashtable();
        /// <summary>
        /// Position i in this list is index i for this[int], so its order is the order in which
        /// names were first added.
        /// </summary>
        List<string> indexVSname = new List<string>();

        public Document this[string name]
        {
            get
            {
                // A name that is not stored gives null, because the Hashtable indexer returns null
                // for a missing key.
                return (Document)DocumentList[name];
            }
            set
            {
                // A new name is also given the next position, as Add does.
                if (!DocumentList.ContainsKey(name))
                    indexVSname.Add(name);
                // Assigning to an existing name replaces its document but keeps its position.
                DocumentList[name] = value;
            }
        }
        public Document this[int index]
        {
            get
            {
                // An index outside 0..Count-1 throws ArgumentOutOfRangeException from the List
                // before the Hashtable is read.
                return (Document)DocumentList[indexVSname[index]];
            }
            set
            {
                // Setting by index only replaces the document under a name already at that
                // position; it cannot add a new entry.
                DocumentList[indexVSname[index]] = value;
            }
        }

        public void Add(Document document)
        {
            // A duplicate name is ignored and the first document stays; a null Name makes
            // ContainsKey throw ArgumentNullException.
            if (!DocumentList.ContainsKey(document.Name))
            {
                DocumentList.Add(document.Name, document);
                indexVSname.Add(document.Name);
            }
        }

        public void Remove(string documentName)
        {
            if (DocumentList.ContainsKey(documentName))
            {
                DocumentList.Remove(documentName);
                // List.Remove searches linearly, and later names move up; removing "b" from [a, b,
                // c] puts c at index 1.
                indexVSname.Remove(documentName);
            }
        }

        public bool Contains(string documentName)
        {
            return DocumentList.ContainsKey(documentName);
        }

        public int Count
        {
            get { return DocumentList.Count; }
        }
        public void Clear()
        {
            DocumentList.Clear();
            indexVSname.Clear();
        }
    }
}
