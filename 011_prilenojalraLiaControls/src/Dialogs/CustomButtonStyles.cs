/*
 * Builds two named DotNetBar Office 2007 button colour tables, "GreenButton" and then
 * "BlueButton", and adds each one to the button colour collection of the global renderer. Each
 * table holds four state tables (Default, MouseOver, Pressed and Disabled), and each Start and End
 * pair gives the two ends of a gradient. Both tables are registered only when
 * GlobalManager.Renderer is an Office2007Renderer at call time, so the call has to come after that
 * renderer is in place. With any other renderer, both tables are built and then dropped. Despite
 * the method name, one call registers both styles.
 */
using System.Drawing;
using DevComponents.DotNetBar.Rendering;

namespace prileno.jalraLiaControls.Dialogs
{
     /// <summary>
     /// Has no fields, and its one member is static.
     /// </summary>
     class CustomButtonStyles
     {
          /// <summary>
          /// Each call creates new tables and adds them. Nothing here removes or replaces a table
          /// already added under the same name.
          /// </summary>
          public static void SetGreenButtonStyle()
          {
               {
                    // The two styles sit in separate braced blocks so that each can declare its
                    // own local colorTable.
                    Office2007ButtonItemColorTable colorTable = new Office2007ButtonItemColorTable();
                    // The Name is the string that tells the two registered tables apart in
                    // ButtonItemColors.
                    colorTable.Name = "GreenButton";

                    // In the Default state the border is solid Green and the top band runs from
                    // WhiteSmoke into Green, with a LightGreen highlight that fades to Transparent
                    // along the bottom.
                    colorTable.Default = new Office2007ButtonItemStateColorTable();
                    colorTable.Default.OuterBorder.Start = Color.Green;
                    colorTable.Default.OuterBorder.End = Color.Green;
                    colorTable.Default.TopBackground.Start = Color.WhiteSmoke;
                    colorTable.Default.TopBackground.End = Color.Green;
                    colorTable.Default.BottomBackground.Start = Color.Green;
                    colorTable.Default.BottomBackground.End = Color.Green;
                    colorTable.Default.BottomBackgroundHighlight.Start = Color.LightGreen;
                    colorTable.Default.BottomBackgroundHighlight.End = Color.Transparent;
                    colorTable.Default.Text = Color.WhiteSmoke;

                    // The hover state lightens the look: the border ends in LightGreen, and the
                    // top band starts from LightGreen instead of WhiteSmoke.
                    colorTable.MouseOver = new Office2007ButtonItemStateColorTable();
                    colorTable.MouseOver.OuterBorder.Start = Color.Green;
                    colorTable.MouseOver.OuterBorder.End = Color.LightGreen;
                    colorTable.MouseOver.TopBackground.Start = Color.LightGreen;
                    colorTable.MouseOver.TopBackground.End = Color.Green;
                    colorTable.MouseOver.BottomBackground.Start = Color.Green;
                    colorTable.MouseOver.BottomBackground.End = Color.Green;
                    colorTable.MouseOver.BottomBackgroundHighlight.Start = Color.WhiteSmoke;
                    colorTable.MouseOver.BottomBackgroundHighlight.End = Color.Transparent;
                    colorTable.MouseOver.Text = Color.WhiteSmoke;

                    // The Pressed state darkens the bottom band, which runs from Green to
                    // DarkGreen, while the top band keeps the hover colours.
                    colorTable.Pressed = new Office2007ButtonItemStateColorTable();
                    colorTable.Pressed.OuterBorder.Start = Color.Green;
                    colorTable.Pressed.OuterBorder.End = Color.Green;
                    colorTable.Pressed.TopBackground.Start = Color.LightGreen;
                    colorTable.Pressed.TopBackground.End = Color.Green;
                    colorTable.Pressed.BottomBackground.Start = Color.Green;
                    colorTable.Pressed.BottomBackground.End = Color.DarkGreen;
                    colorTable.Pressed.BottomBackgroundHighlight.Start = Color.Green;
                    colorTable.Pressed.BottomBackgroundHighlight.End = Color.Transparent;
                    colorTable.Pressed.Text = Color.WhiteSmoke;

                    // The Disabled state drops the green for a WhiteSmoke and LightGray palette
                    // with Gray text.
                    colorTable.Disabled = new Office2007ButtonItemStateColorTable();
                    colorTable.Disabled.OuterBorder.Start = Color.WhiteSmoke;
                    colorTable.Disabled.OuterBorder.End = Color.LightGray;
                    colorTable.Disabled.TopBackground.Start = Color.WhiteSmoke;
                    colorTable.Disabled.TopBackground.End = Color.LightGray;
                    colorTable.Disabled.BottomBackground.Start = Color.LightGray;
                    colorTable.Disabled.BottomBackground.End = Color.WhiteSmoke;
                    colorTable.Disabled.BottomBackgroundHighlight.Start = Color.LightGray;
                    colorTable.Disabled.BottomBackgroundHighlight.End = Color.Transparent;
                    colorTable.Disabled.Text = Color.Gray;
                    // These two lines overwrite the border set above, so a disabled button ends up
                    // with a DarkGray border at both ends rather than WhiteSmoke to LightGray.
                    colorTable.Disabled.OuterBorder.Start = Color.DarkGray;
                    colorTable.Disabled.OuterBorder.End = Color.DarkGray;
                    // With any other renderer, the table is not added anywhere and is lost when
                    // the block ends.
                    if (GlobalManager.Renderer is Office2007Renderer)
                    {
                         // The as cast cannot yield null here, because the is test has just passed
                         // on the same property.
                         var r = GlobalManager.Renderer as Office2007Renderer;
                         r.ColorTable.ButtonItemColors.Add(colorTable);
                    }
               }

               {
                    Office2007ButtonItemColorTable colorTable = new Office2007ButtonItemColorTable();
                    colorTable.Name = "BlueButton";
                    // Color.FromArgb with three arguments gives an opaque colour with red 0, green
                    // 98 and blue 169. This one value drives the border and band colours of every
                    // blue state except Disabled.
                    var blue = Color.FromArgb(0, 98, 169);
                    colorTable.Default = new Office2007ButtonItemStateColorTable();
                    colorTable.Default.OuterBorder.Start = blue;
                    colorTable.Default.OuterBorder.End = blue;
                    // The blue Default state mirrors the green one, using LightBlue where the
                    // green table uses WhiteSmoke or LightGreen.
                    colorTable.Default.TopBackground.Start = Color.LightBlue;
                    colorTable.Default.TopBackground.End = blue;
                    colorTable.Default.BottomBackground.Start = blue;
                    colorTable.Default.BottomBackground.End = blue;
                    colorTable.Default.BottomBackgroundHighlight.Start = Color.LightBlue;
                    colorTable.Default.BottomBackgroundHighlight.End = Color.Transparent;
                    colorTable.Default.Text = Color.WhiteSmoke;

                    colorTable.MouseOver = new Office2007ButtonItemStateColorTable();
                    colorTable.MouseOver.OuterBorder.Start = blue;
                    colorTable.MouseOver.OuterBorder.End = blue;
                    // On hover the top band starts from WhiteSmoke, which is brighter than the
                    // LightBlue default.
                    colorTable.MouseOver.TopBackground.Start = Color.WhiteSmoke;
                    colorTable.MouseOver.TopBackground.End = blue;
                    colorTable.MouseOver.BottomBackground.Start = blue;
                    colorTable.MouseOver.BottomBackground.End = blue;
                    colorTable.MouseOver.BottomBackgroundHighlight.Start = Color.WhiteSmoke;
                    colorTable.MouseOver.BottomBackgroundHighlight.End = Color.Transparent;
                    colorTable.MouseOver.Text = Color.WhiteSmoke;

                    colorTable.Pressed = new Office2007ButtonItemStateColorTable();
                    colorTable.Pressed.OuterBorder.Start = blue;
                    colorTable.Pressed.OuterBorder.End = blue;
                    // Pressed starts the top band from White and uses a DodgerBlue highlight,
                    // whereas the green table darkens its bottom band instead.
                    colorTable.Pressed.TopBackground.Start = Color.White;
                    colorTable.Pressed.TopBackground.End = blue;
                    colorTable.Pressed.BottomBackground.Start = blue;
                    colorTable.Pressed.BottomBackground.End = blue;
                    colorTable.Pressed.BottomBackgroundHighlight.Start = Color.DodgerBlue;
                    colorTable.Pressed.BottomBackgroundHighlight.End = Color.Transparent;
                    colorTable.Pressed.Text = Color.WhiteSmoke;

                    // The Disabled values repeat those of the green table, so both styles look
                    // alike when disabled.
                    colorTable.Disabled = new Office2007ButtonItemStateColorTable();
                    colorTable.Disabled.OuterBorder.Start = Color.WhiteSmoke;
                    colorTable.Disabled.OuterBorder.End = Color.LightGray;
                    colorTable.Disabled.TopBackground.Start = Color.WhiteSmoke;
                    colorTable.Disabled.TopBackground.End = Color.LightGray;
                    colorTable.Disabled.BottomBackground.Start = Color.LightGray;
                    colorTable.Disabled.BottomBackground.End = Color.WhiteSmoke;
                    colorTable.Disabled.BottomBackgroundHighlight.Start = Color.LightGray;
                    colorTable.Disabled.BottomBackgroundHighlight.End = Color.Transparent;
                    colorTable.Disabled.Text = Color.Gray;
                    // As in the green table, this overrides the border set just above with
                    // DarkGray at both ends.
                    colorTable.Disabled.OuterBorder.Start = Color.DarkGray;
                    colorTable.Disabled.OuterBorder.End = Color.DarkGray;
                    // The blue table is registered under the same condition as the green one and
                    // after it, so ButtonItemColors gains GreenButton first.
                    if (GlobalManager.Renderer is Office2007Renderer)
                    {
                         var r = GlobalManager.Renderer as Office2007Renderer;
                         r.ColorTable.ButtonItemColors.Add(colorTable);
                    }

               }


          }

     }
}
