/*
 * Base class that links a derived object to a public container. The derived class declares its
 * connections in CreateConnections, and assigning PublicContainer fills or clears them, then calls
 * OnPublicContainerChanged. The connector runs CreateConnections lazily, on the first real
 * container assignment, not in the constructor.
 */
using System;

namespace Selrodex.Core
{
   public abstract class ConnectedObject : IDisposable
   {
      readonly PublicContainerConnector m_PublicContainerConnector;


      protected abstract IConnectionListBuilder CreateConnections(IConnectionListBuilder _builder);


      public ConnectedObject()
      {
         m_PublicContainerConnector = new PublicContainerConnector(CreateConnections);
         m_PublicContainerConnector.PublicContainerChanged += PublicContainerConnector_PublicContainerChanged;
      }


      ~ConnectedObject()
      {
         Dispose(false);
      }


      public IPublicContainer PublicContainer
      {
         protected get { return m_PublicContainerConnector.PublicContainer; }
         set { m_PublicContainerConnector.PublicContainer = value; }
      }


      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }


      protected virtual void OnPublicContainerChanged(IPublicContainer _publicContainer)
      {

      }


      /// <summary>
      /// Disposing the connector sets its container to null, so connections are cleared and
      /// OnPublicContainerChanged runs with null before the handler is detached.
      /// </summary>
      protected virtual void Dispose(Boolean _disposing)
      {
         if (_disposing)
         {
            m_PublicContainerConnector.Dispose();

            m_PublicContainerConnector.PublicContainerChanged -= PublicContainerConnector_PublicContainerChanged;
         }
      }


      void PublicContainerConnector_PublicContainerChanged(object _sender, EventArgs _eventArgs)
      {
         OnPublicContainerChanged(PublicContainer);
      }
   }
}
