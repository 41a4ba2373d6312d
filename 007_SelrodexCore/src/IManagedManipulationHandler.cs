namespace Selrodex.Core
{
    /// <summary>
    /// Defines a UI interface attached to the manipulation manager.
    /// </summary>
    public interface IManagedManipulationHandler
    {
        /// <summary>
        /// Called when a tap as occured.
        /// </summary>
        /// <param name="_args">Details about the event that have occured.</param>
        void OnTapOccured(ManipulationPositionEventArgs _args);

        /// <summary>
        /// Called when a double tap as occured.
        /// </summary>
        /// <param name="_args">Details about the event that have occured.</param>
        void OnDoubleTapOccured(ManipulationPositionEventArgs _args);

        /// <summary>
        /// Called when a two fingers tap as occured.
        /// </summary>
        /// <param name="_args">Details about the event that have occured.</param>
        void OnTwoFignerTapOccured(ManipulationPositionEventArgs _args);

        /// <summary>
        /// Called when a pan has occured.
        /// </summary>
        /// <param name="_args">Details about the event that have occured.</param>
        void OnDragOccured(ManipulationDragEventArgs _args);

        /// <summary>
        /// Called when a pan has occured.
        /// </summary>
        /// <param name="_args">Details about the event that have occured.</param>
        void OnPanOccured(ManipulationDragEventArgs _args);

        /// <summary>
        /// Called when a zoom as occured.
        /// </summary>
        /// <param name="_args">Details about the event that have occured.</param>
        void OnZoomOccured(ManipulationDoubleEventArgs _args);

        /// <summary>
        /// Called when a rotation as occured.
        /// </summary>
        /// <param name="_args">Details about the event that have occured.</param>
        void OnRotateOccured(ManipulationDoubleEventArgs _args);

        /// <summary>
        /// Called when a pan-rotation-zoom as occured.
        /// </summary>
        /// <param name="_rotateArgs">Details about the rotation.</param>
        /// <param name="_panArgs">Details about the pan.</param>
        /// <param name="_zoomArgs">Details about the zoom.</param>
        void OnRotatePanZoomOccured(ManipulationDoubleEventArgs _rotateArgs, ManipulationDragEventArgs _panArgs, ManipulationDoubleEventArgs _zoomArgs);
    }
}
