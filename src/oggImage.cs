/*
 * A figure that paints a picture stretched to its width and height and saves it as Base64 text of
 * PNG bytes. The encoded text is cached in imageBase64, and the Image setter, LoadImage and
 * ReadClipboardImage clear that cache so the next CopySerialize encodes the new picture.
 * FromSerialize decodes the text back into a new Bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
    class oggImage : oggFigure
    {
        protected Image image;
        protected oggImageBase64String imageBase64;

        public override Point Position
        {
            get 
            {
                return base.Position;
            }
            set
            {
                base.Position = value; 
            }
        }
        public Image Image
        {
            get { return image; }
            // Clearing the cache here stops a replaced picture from being saved as the old Base64
            // text.
            set { image = value; imageBase64 = null; } 
        }
        public Size OriginalSize
        {
            // This is the picture's own pixel size, not the figure's drawn size, and it needs an
            // image to be set.
            get { return image.Size; }
        }

        public oggImage(Control parentCtrl, Point _pos, int _width, int _height)
            : base(parentCtrl, _pos, _width, _height)
        {
        }
        public oggImage(Control parentCtrl, Point _pos, int _width, int _height, Image _image)
            : base(parentCtrl, _pos, _width, _height) 
        {
            Image = _image;
        }

        public override oggSerializableObject ToSerialize()
        {
            oggSerializableImageFigure sobj = new oggSerializableImageFigure();

            CopySerialize(sobj);

            return sobj;
        }
        public override void CopySerialize(oggSerializableObject obj)
        {
            base.CopySerialize(obj);

            // With no picture nothing is written, so the container keeps whatever imageBase64
            // value it already holds.
            if (obj is oggSerializableImageFigure && image != null)
            {
                oggSerializableImageFigure sobj = (oggSerializableImageFigure)obj;
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                
                // The cached instance is reused, so saves made before the next picture change
                // share one string object.
                if (imageBase64 == null) imageBase64 = new oggImageBase64String(Convert.ToBase64String(ms.ToArray()));
                
                sobj.imageBase64 = imageBase64;

                ms.Dispose();
            }
        }
        public override void FromSerialize(oggSerializableObject obj)
        {
            base.FromSerialize(obj);

            if (obj is oggSerializableImageFigure)
            {
                oggSerializableImageFigure sobj = (oggSerializableImageFigure)obj;
                // 画像の無いまま保存された図形
                if (String.IsNullOrEmpty(sobj.imageBase64.imageBase64)) return;

                System.IO.MemoryStream ms = new System.IO.MemoryStream(Convert.FromBase64String(sobj.imageBase64.imageBase64));
                
                // FromStreamの画像は読んだストリームを使い続けるので、閉じる前に写す
                using (Image loaded = Image.FromStream(ms)) image = new Bitmap(loaded);
                
                ms.Dispose();
            }
        }
        public override oggObject Clone()
        {
            oggImage obj = new oggImage(Parent, position, width, height);

            base.Clone(obj);

            // The clone gets its own copy of the bitmap, so LoadImage disposing this figure's
            // picture leaves the clone intact.
            if (image != null) obj.image = (Image)image.Clone();

            return obj;
        }
        
        public void LoadImage(string filename)
        {
            if (image != null) image.Dispose();

            image = new Bitmap(filename);
            imageBase64 = null;
        }
        public void ReadClipboardImage()
        {
            // Clipboard.GetImage returns null when the clipboard holds no picture, and DrawFigure
            // then draws no image.
            image = Clipboard.GetImage();
            imageBase64 = null;
        }
        internal override void DrawFigure(Graphics g)
        {
            // The picture is drawn before base.DrawFigure, so whatever the base draws lands on top
            // of it.
            if (image != null) g.DrawImage(image, 0, 0, width, height);

            base.DrawFigure(g);
        }
    }
}
