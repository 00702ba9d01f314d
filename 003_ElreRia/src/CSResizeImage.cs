/*
 * Produces resized, cropped or padded copies of System.Drawing images, with each method returning
 * a new bitmap and leaving the input image as it was. ResizeImage scales each axis by its own
 * ratio, ReshapeImage fits the whole picture inside a fixed canvas with centred margins, Crop
 * scales until the canvas is covered and centres the overflow past its edges, and cropImage cuts
 * out a rectangle. The only shared state is three ratio fields that ResizeImage overwrites on
 * every call.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace ElreRia
{
	class CSResizeImage
	{
		private float nPercent = 0;
		private float nPercentW = 0;
		private float nPercentH = 0;
		public Image ResizeImage(Image imgToResize, Size size)
		{
			int sourceWidth = imgToResize.Width;
			int sourceHeight = imgToResize.Height;
			
			nPercentW = ((float)size.Width / (float)sourceWidth);
			nPercentH = ((float)size.Height / (float)sourceHeight);
			
			//Compare with width/height ratio
			if(nPercentH < nPercentW)
				this.nPercent = nPercentH;
			else
				this.nPercent = nPercentW;
			
			// Each axis is scaled by its own ratio, so the output matches the requested size apart
			// from float truncation: 800x400 to 200x200 gives ratios 0.25 and 0.5, and the result
			// is 200x200.
			int destWidth = (int)( sourceWidth * nPercentW);
			int destHeight = (int)( sourceHeight * nPercentH);

			Bitmap bitTemp = new Bitmap(destWidth , destHeight);
			bitTemp.SetResolution(imgToResize.HorizontalResolution,imgToResize.VerticalResolution);

			Graphics grpResize = Graphics.FromImage(bitTemp);
			grpResize.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

			grpResize.DrawImage(imgToResize,0,0,destWidth,destHeight);

			grpResize.Dispose();			
			return bitTemp;
		}

		public Image cropImage(Image img, Rectangle cropArea)
		{
			// The image is copied into a Bitmap first so that Clone works on any Image; cropArea
			// must lie inside the image bounds, or Clone throws.
			Bitmap bmpImage = new Bitmap(img);
			Bitmap bmpCrop = bmpImage.Clone(cropArea, bmpImage.PixelFormat);
			return bmpCrop;
		}

		public Image ReshapeImage(Image imgPhoto, int width, int height)
		{
 
			int sourceWidth  = imgPhoto.Width;
			int sourceHeight = imgPhoto.Height;
			int sourceX = 0;
			int sourceY = 0;
			int destX = 0;
			int destY = 0;
 
			// Percent-based

			float nPercent = 0;
			float nPercentW = 0;
			float nPercentH = 0;

			nPercentW =  (float)width  / (float)sourceWidth;
			nPercentH =  (float)height / (float)sourceHeight;
 
			if (nPercentH < nPercentW)
			{
				nPercent = nPercentH;
				// Height gives the tighter ratio, so the picture is centred horizontally: 200x400
				// into 100x100 gives 0.25, a 50x100 picture and destX 25. Convert.ToInt16 rounds
				// the offset rather than truncating it.
				destX = System.Convert.ToInt16((width - sourceWidth * nPercent) / 2);
			}
			else
			{
				nPercent = nPercentW;
				destY = System.Convert.ToInt16((height - sourceHeight * nPercent) / 2);
			}
 
			int destWidth  = (int)(sourceWidth  * nPercent);
			int destHeight = (int)(sourceHeight * nPercent);

			Bitmap bmPhoto = new Bitmap(width, height,PixelFormat.Format24bppRgb);
			bmPhoto.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);

			Graphics grPhoto = Graphics.FromImage(bmPhoto);
			// Any margin not covered by the scaled picture keeps this fill colour.
			grPhoto.Clear(Color.AntiqueWhite);
			grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

			grPhoto.DrawImage(imgPhoto, new Rectangle(destX,destY,destWidth,destHeight), new Rectangle(sourceX,sourceY,sourceWidth,sourceHeight), GraphicsUnit.Pixel);

			grPhoto.Dispose();
			
			return bmPhoto;
		}

		public Image Crop(Image imgPhoto, int Width, int Height)
		{
			int sourceWidth = imgPhoto.Width;
			int sourceHeight = imgPhoto.Height;
			int sourceX = 0;
			int sourceY = 0;
			int destX = 0;
			int destY = 0;

			float nPercent = 0;
			float nPercentW = 0;
			float nPercentH = 0;

			nPercentW = ( (float)Width/(float)sourceWidth);
			nPercentH = ((float)Height/(float)sourceHeight);
 
			if(nPercentH < nPercentW)
			{
				// The larger ratio is chosen so that the scaled image covers the whole canvas, and
				// the excess is centred beyond its edges.
				nPercent = nPercentW;
				destY = (int)((Height - (sourceHeight * nPercent))/2);
			}
			else
			{
				nPercent=nPercentH;
				// 400x200 into 100x100 gives ratio 0.5, a 200x100 picture and destX -50, so only
				// the middle 100 columns land on the canvas.
				destX = (int)((Width - (sourceWidth * nPercent))/ 2);
			}

			int destWidth=(int)(sourceWidth * nPercent);
			int destHeight=(int)(sourceHeight * nPercent);

			Bitmap bmPhoto = new Bitmap(Width,Height,PixelFormat.Format24bppRgb);
			bmPhoto.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);

			Graphics grPhoto = Graphics.FromImage(bmPhoto);
			grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

			grPhoto.DrawImage(imgPhoto, new Rectangle(destX,destY,destWidth,destHeight), new Rectangle(sourceX,sourceY,sourceWidth,sourceHeight),  GraphicsUnit.Pixel);

			grPhoto.Dispose();
			
			return bmPhoto;

		}
	}
}
