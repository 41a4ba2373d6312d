/*
 * Holds shared state for an XML serialization pass: a named object table, an owner document, a
 * surrogate selector, a streaming context and a root-type flag. Contexts can be chained to a
 * parent. The selector, streaming context and owner document getters resolve to the top of the
 * chain, while named objects are looked up locally first and then in each ancestor. A child
 * context starts with an empty local table, so values it stores never reach the parent. Reset
 * clears only local state and leaves the parent link, selector and streaming context in place.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;

namespace Selrodex.Core
{
    public class XmlSerializationContext
    {
        /// <summary>
        /// Set only by the chaining constructors; null marks a root context, whose own selector,
        /// streaming context and document are the ones the getters report.
        /// </summary>
        private XmlSerializationContext m_ParentContext;
        private XmlDocument m_OwnerDocument;
        /// <summary>
        /// Local named objects only; null values are never stored because SetObject removes the key
        /// instead.
        /// </summary>
        private Dictionary<String, Object> m_Objects;
        private ISurrogateSelector m_SurrogateSelector;
        private StreamingContext m_StreamingContext;
        /// <summary>
        /// Kept consistent with m_RootType by the setters: assigning a non-null root type makes the
        /// flag false, and setting the flag to true clears the type.
        /// </summary>
        private Boolean m_IsRootTypeSerialized;
        private Type m_RootType;

        public XmlSerializationContext()
        {
            m_ParentContext = null;
            m_Objects = new Dictionary<String, Object>();
            m_OwnerDocument = null;
            m_SurrogateSelector = null;
            m_IsRootTypeSerialized = true;
            m_RootType = null;

            // The streaming context carries this instance as its Context object, with all states
            // set.
            m_StreamingContext = new StreamingContext(StreamingContextStates.All, this);
        }
        public XmlSerializationContext(Type rootType)
        {
            m_ParentContext = null;
            m_Objects = new Dictionary<String, Object>();
            m_OwnerDocument = null;
            m_SurrogateSelector = null;
            m_IsRootTypeSerialized = rootType == null;
            m_RootType = rootType;

            m_StreamingContext = new StreamingContext(StreamingContextStates.All, this);
        }
        public XmlSerializationContext(ISurrogateSelector surrogateSelector, StreamingContext streamingContext)
        {
            m_ParentContext = null;
            m_Objects = new Dictionary<String, Object>();
            m_OwnerDocument = null;
            m_SurrogateSelector = surrogateSelector;
            m_IsRootTypeSerialized = true;
            m_RootType = null;
            m_StreamingContext = streamingContext;
        }
        public XmlSerializationContext(Type rootType, ISurrogateSelector surrogateSelector, StreamingContext streamingContext)
        {
            m_ParentContext = null;
            m_Objects = new Dictionary<String, Object>();
            m_OwnerDocument = null;
            m_SurrogateSelector = surrogateSelector;
            m_IsRootTypeSerialized = rootType == null;
            m_RootType = rootType;
            m_StreamingContext = streamingContext;
        }
        public XmlSerializationContext(XmlSerializationContext parentContext)
        {
            m_ParentContext = parentContext;
            m_Objects = new Dictionary<String, Object>();
            m_OwnerDocument = null;
            m_SurrogateSelector = null;
            m_IsRootTypeSerialized = true;
            m_RootType = null;

            // While a parent exists, this streaming context is never returned, because the getter
            // delegates upward.
            m_StreamingContext = new StreamingContext(StreamingContextStates.All, this);
        }
        public XmlSerializationContext(XmlSerializationContext parentContext, Type rootType) : this(parentContext)
        {
            m_IsRootTypeSerialized = rootType == null;
            m_RootType = rootType;
        }

        public ISurrogateSelector SurrogateSelector
        {
            get
            {
                // Reads through the whole parent chain, so a grandchild sees the selector of
                // the root context.
                if (m_ParentContext != null)
                {
                    return m_ParentContext.SurrogateSelector;
                }
                return m_SurrogateSelector;
            }
        }

        public StreamingContext StreamingContext
        {
            get
            {
                if (m_ParentContext != null)
                {
                    return m_ParentContext.StreamingContext;
                }
                return m_StreamingContext;
            }
        }

        /// <summary>
        /// Reading resolves to the root context's document; the setter accepts one non-null
        /// document per context until Reset clears it.
        /// </summary>
        public XmlDocument OwnerDocument
        {
            get
            {
                if (m_ParentContext != null)
                {
                    return m_ParentContext.OwnerDocument;
                }
                return m_OwnerDocument;
            }
            set
            {
                if (m_OwnerDocument != null)
                {
                    throw new InvalidOperationException("A XML owner document is already specified.");
                }
                if (value == null)
                {
                    throw new ArgumentNullException("_value");
                }
                m_OwnerDocument = value;
            }
        }
        /// <summary>
        /// Builds a merged snapshot by walking from this context up to the root. The first key seen
        /// wins, so a child's entry hides a parent's entry of the same name. The result is a new
        /// dictionary, so edits to it change no context.
        /// </summary>
        public IDictionary<String, Object> Objects
        {
            get
            {
                var context = this;
                var allObjects = new Dictionary<String, Object>();
                while (context != null)
                {
                    foreach (var pair in context.m_Objects)
                    {
                        if (!allObjects.ContainsKey(pair.Key))
                        {
                            allObjects.Add(pair.Key, pair.Value);
                        }
                    }
                    context = context.m_ParentContext;
                }
                return new Dictionary<String, Object>(allObjects);
            }
        }
        public Object TryGetObject(String name)
        {
            if (name is null)
            {
                throw new ArgumentNullException("name");
            }
            Object value = null;
            // A key missing locally falls back to the parent chain, recursively; null comes back
            // when no context holds it.
            if (!m_Objects.TryGetValue(name, out value) &&
                m_ParentContext != null)
            {
                value = m_ParentContext.TryGetObject(name);
            }
            return value;
        }
        /// <summary>
        /// Returns defaultValue when the name is missing or the stored object is not assignable to
        /// T; e.g. a stored string read as TryGetObject&lt;Int32&gt;(name, -1) yields -1.
        /// </summary>
        public T TryGetObject<T>(String name, T defaultValue)
        {
            var value = TryGetObject(name);
            if (value != null)
            {
                if (typeof(T).IsAssignableFrom(value.GetType()))
                {
                    return (T)value;
                }
            }
            return defaultValue;
        }
        public void SetObject(String name, Object value)
        {
            if (name is null)
            {
                throw new ArgumentNullException("name");
            }
            // Null deletes only the local entry, so a parent's value of the same name becomes
            // visible again through TryGetObject.
            if (value is null)
            {
                m_Objects.Remove(name);
            }
            else
            {
                if (m_Objects.ContainsKey(name))
                {
                    m_Objects[name] = value;
                }
                else
                {
                    m_Objects.Add(name, value);
                }
            }
        }

        public Boolean IsRootTypeSerialized
        {
            get
            {
                return m_IsRootTypeSerialized;
            }
            set
            {
                m_IsRootTypeSerialized = value;
                // Setting false keeps any existing root type; setting true forgets it.
                if (value)
                {
                    m_RootType = null;
                }
            }
        }
        public Type RootType
        {
            get
            {
                return m_RootType;
            }
            set
            {
                m_IsRootTypeSerialized = value == null;
                m_RootType = value;
            }
        }

        /// <summary>
        /// Clears local objects, the local owner document and the root-type state. The parent link,
        /// surrogate selector and streaming context are kept, so the instance can be reused for
        /// another pass.
        /// </summary>
        public void Reset()
        {
            m_Objects.Clear();
            m_OwnerDocument = null;

            m_IsRootTypeSerialized = true;
            m_RootType = null;
        }
    }
}
