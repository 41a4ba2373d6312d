/*
 * Blurs a bitmap in place with a separable Gaussian. GaussianBlur builds a kernel whose weights
 * sum to one and copies the locked 32-bit ARGB pixels into an int array. It runs Pass along the
 * rows, then runs Pass along the columns of that result, and copies the final array back before
 * unlocking. Pass repeats the edge pixel for neighbours that fall outside the image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace RMS_UI
{
    /// <summary>Filters applied to a bitmap in place.</summary>
    public static class BitmapFilter
    {
        /// <summary>
        /// Blurs the image with a Gaussian of the given radius (sigma = radius / 2), run along the
        /// rows and then along the columns.
        /// </summary>
        public static void GaussianBlur(Bitmap image, int radius)
        {
            if (radius < 1)
                return;
            // With radius 1 this gives sigma 0.5, and each extra unit of radius widens sigma by
            // 0.5.
            double sigma = Math.Max(radius / 2.0, 0.5);
            double[] kernel = new double[radius * 2 + 1];
            double sum = 0;
            // Radius 1 with sigma 0.5 gives raw weights 0.135, 1, 0.135 summing to 1.271.
            for (int i = -radius; i <= radius; i++)
                sum += kernel[i + radius] = Math.Exp(-i * i / (2 * sigma * sigma));
            // Dividing by the sum gives 0.107, 0.787, 0.107, so a flat area keeps its brightness.
            for (int i = 0; i < kernel.Length; i++)
                kernel[i] /= sum;

            Rectangle area = new Rectangle(0, 0, image.Width, image.Height);
            BitmapData data = image.LockBits(area, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            int[] pixels = new int[image.Width * image.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            // The inner call uses step 1 and stride width, so it runs along rows; the outer call
            // swaps them, so it runs down columns.
            pixels = Pass(Pass(pixels, image.Width, image.Height, kernel, 1, image.Width), image.Width, image.Height, kernel, image.Width, 1);
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            image.UnlockBits(data);
        }

        /// <summary>One pass of the kernel: step is the distance between neighbours, stride between lines.</summary>
        private static int[] Pass(int[] source, int width, int height, double[] kernel, int step, int stride)
        {
            int radius = kernel.Length / 2;
            int length = step == 1 ? width : height;
            int lines = step == 1 ? height : width;
            int[] result = new int[source.Length];
            for (int line = 0; line < lines; line++)
            {
                for (int i = 0; i < length; i++)
                {
                    double a = 0, r = 0, g = 0, b = 0;
                    for (int k = -radius; k <= radius; k++)
                    {
                        // Clamping repeats the edge pixel: at i = 0 with k = -2, j stays 0.
                        int j = Math.Min(length - 1, Math.Max(0, i + k));
                        int p = source[line * stride + j * step];
                        double w = kernel[k + radius];
                        a += ((p >> 24) & 255) * w;
                        r += ((p >> 16) & 255) * w;
                        g += ((p >> 8) & 255) * w;
                        b += (p & 255) * w;
                    }
                    // Adding 0.5 rounds each channel; because the weights sum to one, each channel
                    // stays within 0 to 255.
                    result[line * stride + i * step] = ((int)(a + 0.5) << 24) | ((int)(r + 0.5) << 16) | ((int)(g + 0.5) << 8) | (int)(b + 0.5);
                }
            }
            return result;
        }
    }
}
