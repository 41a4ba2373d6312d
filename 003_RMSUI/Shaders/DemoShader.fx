// Colour effect of the C-scan view (RMS.DirectXCscan): each texel of ZENRITIXTexture holds a value that
// is scaled by MaxValue (linearly, or on a log scale when UseLog is 1) and looked up in the colour scale
// GradientTexture; with SingleColourOnly set every texel is drawn in FillColour.

int SingleColourOnly = 0;
float4 FillColour = float4(0, 0, 0, 1);
texture GradientTexture;
int MaxValue = 256;
float UseLog = 0;
texture ZENRITIXTexture;

sampler ValueSampler = sampler_state { Texture = <ZENRITIXTexture>; MinFilter = Point; MagFilter = Point; };
sampler GradientSampler = sampler_state { Texture = <GradientTexture>; MinFilter = Linear; MagFilter = Linear; AddressU = Clamp; AddressV = Clamp; };

float4 BlockPixelShader(float2 uv : TEXCOORD0) : COLOR0
{
    if (SingleColourOnly != 0)
    {
        return FillColour;
    }
    float value = tex2D(ValueSampler, uv).r;
    float ratio = UseLog != 0 ? log(1 + value) / log(1 + MaxValue) : value / MaxValue;
    return tex2D(GradientSampler, float2(saturate(ratio), 0.5));
}

technique BlockTechnique
{
    pass P0
    {
        PixelShader = compile ps_2_0 BlockPixelShader();
    }
}
