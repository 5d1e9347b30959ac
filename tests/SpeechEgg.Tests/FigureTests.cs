/*
 * Checks figure controllers and figures through their serializable snapshots. Each test builds
 * objects on the shared UI thread through UI.Run, draws or changes them, then compares what Clone,
 * getSerializeObject/setSerializeObject or ToSerialize/FromSerialize hand back. Controllers are
 * checked for hit tests that stay with the drawn original, snapshots that compare by value, and a
 * loaded line controller that ignores a circle-and-transparent snapshot. Figures are checked for
 * clones that keep edited geometry, outline, tail, caps and shadow, and image figures for the
 * picture they hold or null.
 */
using System.Drawing;
using System.Reflection;
using Xunit;

namespace pelveRio.Tests
{
	public class FigureTests
	{
		[Fact]
		public void ControllersKeepTheirOwnHitTestAndTheirSnapshot()
		{
			UI.Run(delegate
			{
				using (Bitmap bmp = new Bitmap(200, 200))
				using (Graphics g = Graphics.FromImage(bmp))
				{
					// a clone drawn elsewhere leaves the original's hit test where the original was drawn
					oggFigureFreeControler free = new oggFigureFreeControler(new Point(20, 20), 0, 8, Color.Yellow, 0);
					oggFigureLineControler line = new oggFigureLineControler(new Point(20, 60), 50, 8, Color.Blue, 0);
					foreach (oggFigureControler ctrl in new oggFigureControler[] { free, line })
					{
						// The point each controller must still contain: the free controller's own
						// position, or for the line controller a point 4 pixels below its position
						// (20,60).
						Point centre = ctrl == free ? new Point(20, 20) : new Point(20, 64);
						ctrl.Draw(g);
						oggFigureControler copy = ctrl.Clone();
						copy.Position = new Point(150, 150);
						copy.Draw(g);
						// Contains is asked only after the copy was drawn at (150,150), so a hit
						// region shared with the clone would have moved away from this point.
						Assert.True(ctrl.Contains(centre));
					}

					// a line controller's snapshot carries its shape and colour, and compares by its values
					line.Shape = oggControlShape.Diamond;
					// The snapshot is taken after Shape became Diamond, while the colour is still
					// the Blue given at construction.
					oggSerializableFigureLineControl snapshot = line.getSerializeObject();
					// loaded starts White with value 10, so a Diamond shape and Blue colour after
					// setSerializeObject can only come from the snapshot.
					oggFigureLineControler loaded = new oggFigureLineControler(new Point(), 10, 8, Color.White, 0);
					loaded.setSerializeObject(snapshot);
					Assert.Equal(oggControlShape.Diamond, loaded.Shape);
					Assert.Equal(Color.Blue, loaded.getSerializeObject().backColor);
					// oggEquals must hold for two separate snapshot objects with equal values, and
					// must fail once the loaded side's Value is 0.5.
					Assert.True(snapshot.oggEquals(loaded.getSerializeObject()));
					loaded.Value = 0.5f;
					Assert.False(snapshot.oggEquals(loaded.getSerializeObject()));
					// older files wrote every line controller as a transparent circle: the controller keeps its own look
					snapshot.shape = oggControlShape.Circle;
					snapshot.backColor = Color.FromArgb(0, 0, 0, 0);
					// The altered snapshot is loaded into a controller that is already Diamond and
					// Blue, and both must stay as they were.
					loaded.setSerializeObject(snapshot);
					Assert.Equal(oggControlShape.Diamond, loaded.Shape);
					Assert.Equal(Color.Blue, loaded.getSerializeObject().backColor);

					// a free controller loaded with another size hit-tests with that size
					oggSerializableFigureFreeControl big = free.getSerializeObject();
					// (30,20) is 10 pixels right of the controller's centre (20,20), a distance
					// the test expects the size-30 region to cover.
					big.size = 30;
					free.setSerializeObject(big);
					// Drawn again before Contains, as in the loop above.
					free.Draw(g);
					Assert.True(free.Contains(new Point(30, 20)));
				}
			});
		}

		[Fact]
		public void AClonedFigureKeepsWhatWasChangedInIt()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggEllipseBalloon balloon = (oggEllipseBalloon)c.Drop("EllipseBalloon", 10, 10);
				// The balloon is edited through eight snapshot fields and loaded back with
				// FromSerialize, so the clone comes from a figure holding those values.
				oggSerializableEllipseBalloon turned = (oggSerializableEllipseBalloon)balloon.ToSerialize();
				turned.orientRadius = 30;
				turned.radius = 25;
				turned.rWidth = 20;
				turned.outline = oggOutlineType.RoundBox;
				turned.tailType = BalloonTailType.Curve;
				turned.endCtrl.position = new Point(200, 40);
				turned.shadow = true;
				turned.shadowWidth = 9;
				balloon.FromSerialize(turned);
				oggSerializableEllipseBalloon copy = (oggSerializableEllipseBalloon)balloon.Clone().ToSerialize();
				// The literals 30f, 25f and 20f are floats because boxed values compare by type as
				// well as value; an int 30 would not equal a boxed float 30.
				Assert.Equal(new object[] { 30f, 25f, 20f, oggOutlineType.RoundBox, BalloonTailType.Curve, new Point(200, 40), true, 9 },
					new object[] { copy.orientRadius, copy.radius, copy.rWidth, copy.outline, copy.tailType, copy.endCtrl.position, copy.shadow, copy.shadowWidth });

				// The "ShoutB" item yields an object that casts to oggShoutA; the clone is later
				// required to be oggShoutB, so cloning must keep the derived type.
				oggShoutA shout = (oggShoutA)c.Drop("ShoutB", 10, 10);
				oggSerializableShoutA spiked = (oggSerializableShoutA)shout.ToSerialize();
				spiked.outline = oggOutlineType.SuperEllipse;
				spiked.endCtrl.position = new Point(150, 160);
				spiked.widthCtrl.value = 0.8f;
				shout.FromSerialize(spiked);
				oggObject shoutCopy = shout.Clone();
				Assert.IsType<oggShoutB>(shoutCopy);
				oggSerializableShoutA spikedCopy = (oggSerializableShoutA)shoutCopy.ToSerialize();
				Assert.Equal(new object[] { oggOutlineType.SuperEllipse, new Point(150, 160), 0.8f },
					new object[] { spikedCopy.outline, spikedCopy.endCtrl.position, spikedCopy.widthCtrl.value });

				// a line's copy keeps its caps through a later width change, and its shadow follows its width
				oggLine line = (oggLine)c.Drop("Line", 10, 10);
				line.StartCustomLineCap = oggLineCapType.SolidCircle;
				line.BorderWidth = 4;
				oggLine lineCopy = (oggLine)line.Clone();
				// shadowPen is private, so reflection reads the clone's pen to check that its
				// width already equals the BorderWidth 4 set before cloning.
				Assert.Equal(4, ((Pen)typeof(oggLine).GetField("shadowPen", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lineCopy)).Width);
				// Widening the copy to 6 must not reset its start cap.
				lineCopy.BorderWidth = 6;
				Assert.Equal(oggLineCapType.SolidCircle, lineCopy.StartCustomLineCap);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void AnImageFigureSavesThePictureItHoldsOrNone()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggImage image = new oggImage(c.Panel, new Point(), 4, 3, filled(Color.Red));
				// This first snapshot is discarded; the picture is then swapped for a blue one, so
				// the later snapshot must carry the picture held now and not one kept from this
				// call.
				image.ToSerialize();
				image.Image = filled(Color.Blue);
				oggImage loaded = new oggImage(c.Panel, new Point(), 4, 3);
				loaded.FromSerialize(image.ToSerialize());
				// Pixel (1,1) lies inside the 4×3 bitmap, which filled paints in one colour
				// throughout.
				Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)loaded.Image).GetPixel(1, 1).ToArgb());

				// An image figure made without a picture must round-trip and clone with Image left
				// null.
				oggImage empty = new oggImage(c.Panel, new Point(), 4, 3);
				oggImage emptyLoaded = new oggImage(c.Panel, new Point(), 4, 3);
				emptyLoaded.FromSerialize(empty.ToSerialize());
				Assert.Null(emptyLoaded.Image);
				Assert.Null(((oggImage)empty.Clone()).Image);
				c.Form.Dispose();
			});
		}

		/// <summary>
		/// Returns a new 4×3 bitmap cleared to one colour; the caller owns it, and the Graphics is
		/// disposed before the bitmap is returned.
		/// </summary>
		private static Bitmap filled(Color color)
		{
			Bitmap bmp = new Bitmap(4, 3);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(color);
			}
			return bmp;
		}
	}
}
