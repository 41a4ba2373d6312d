// Stand-in for Managed DirectX's Microsoft.DirectX.Vector2 (see ManagedDirectX.csproj).
namespace Microsoft.DirectX
{
    /// <summary>A two-component vector (the gate coordinates of the A-scan display).</summary>
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float valueX, float valueY)
        {
            X = valueX;
            Y = valueY;
        }
    }
}
