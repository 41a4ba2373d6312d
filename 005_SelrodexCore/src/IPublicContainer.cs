using System;

namespace Selrodex.Core
{
   /// <summary>
   /// Interface for the public container.
   /// </summary>
   public interface IPublicContainer
   {
      /// <summary>
      /// Register a new object in the container
      /// </summary>
      /// <param name="_objectName">Name of the object to register</param>
      /// <param name="_objectRef">Ref of the object to register</param>
      /// <param name="_interfaceType">Interface of the object to register</param>
      /// <param name="_object">Object to register</param>
      /// <returns>Token for the unregistration.</returns>
      Token RegisterObject(
         String _objectName,
         String _objectRef,
         Type _interfaceType,
         Object _object);


      /// <summary>Unregister an object from the container</summary>
      /// <param name="_token">The token used to unregistering.</param>
      void UnregisterObject(Token _token);

      /// <summary>Request an access to an object from the container.</summary>
      /// <typeparam name="T">Type of requested object.</typeparam>
      /// <param name="_objectName">Name of the object to retrieve.</param>
      /// <returns>The object or null if it was not registered.</returns>
      T ConnectToObject<T>(String _objectName) where T : class;


      /// <summary>Request an access to an object from the container.</summary>
      /// <typeparam name="T">Type of requested object.</typeparam>
      /// <param name="_objectName">Name of the object to retrieve.</param>
      /// <param name="_objectRef">Ref of the object to retrieve</param>
      /// <returns>The object or null if it was not registered.</returns>
      T ConnectToObject<T>(String _objectName, String _objectRef) where T : class;


      /// <summary>
      /// Request an access to an object in the container according to the predicate.
      /// </summary>
      /// <typeparam name="T">Type of requested object</typeparam>
      /// <param name="_predicate">Filter on the name and the ref of the object.</param>
      /// <returns>The object or null if none matched.</returns>
      T ConnectToObject<T>(Func<string, string, bool> _predicate = null) where T : class;


      /// <summary>Request an access to an object from the container.</summary>
      /// <exception cref="MissingPublicContainerObjectException">
      /// If the object wasn't found in the container.
      /// </exception>
      /// <typeparam name="T">Type of requested object.</typeparam>
      /// <param name="_objectName">Name of the object to retrieve.</param>
      /// <returns>The object.</returns>
      T ConnectToObjectOrThrow<T>(String _objectName) where T : class;


      /// <summary>Request an access to an object from the container.</summary>
      /// <exception cref="MissingPublicContainerObjectException">
      /// If the object wasn't found in the container.
      /// </exception>
      /// <typeparam name="T">Type of requested object.</typeparam>
      /// <param name="_objectName">Name of the object to retrieve.</param>
      /// <param name="_objectRef">Ref of the object to retrieve</param>
      /// <returns>The object.</returns>
      T ConnectToObjectOrThrow<T>(String _objectName, String _objectRef)
         where T : class;


      /// <summary>
      /// Request an access to an object in the container according to the predicate.
      /// </summary>
      /// <typeparam name="T">The type of the requested object</typeparam>
      /// <param name="_predicate">the predicate</param>
      /// <returns>The requested object if successful</returns>
      T ConnectToObjectOrThrow<T>(Func<string, string, bool> _predicate = null) where T : class;


      /// <summary>Connects an object to a registered object in the container</summary>
      /// <typeparam name="T">Type of requested object.</typeparam>
      /// <param name="_objectName">Name of the object to retrieve.</param>
      /// <param name="_objectRef">Ref of the object to retrieve</param>
      /// <param name="_releaseObject">
      /// Function to execute when the object is removed from the container.
      /// </param>
      /// <returns>The object or null if it was not registered.</returns>
      RequestedObjectInfo<T> ConnectToObject<T>(
         String _objectName,
         String _objectRef,
         ReleaseObjectEventHandler _releaseObject) where T : class;


      /// <summary>
      ///  Disconnect from an object in the container
      /// </summary>
      /// <param name="_token">token provided by connect</param>
      void DisconnectFromObject(Token _token);
   }
}
