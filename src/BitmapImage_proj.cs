/*
 * Supplies the WPF images the program draws: a fixed set of icons loaded once into static fields,
 * per-device pictures with default icons, a numbered catalogue of function pictures, and a
 * converter from GDI+ bitmaps. The static constructor fills the icon fields the first time the
 * class is used. get_img_fun maps a function number to a packed resource and falls back to a
 * default picture for any number it has no case for. creat_list_img_fun runs the numbers 0 to 269
 * through get_img_fun, makes each picture's corner colour transparent, scales it to its cell span
 * and writes it as a PNG file. Convert_ goes the other way, from GDI+ to WPF, by round-tripping
 * through an in-memory PNG.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Privitia
{
    /// <summary>
    /// Every member is static, so the class works as one process-wide image store and nothing is
    /// kept per instance. Serialization covers instance fields only, and the class declares none,
    /// so the attribute does not carry these images.
    /// </summary>
    [Serializable]
    public class BitmapImage_proj
    {

        /// <summary>
        /// Shared list of drawing images for the function catalogue. Because it is static, every
        /// caller sees the same contents. creat_list_img_fun empties it at the start of each run.
        /// </summary>
        public static List<DrawingImage> image_fun=new List<DrawingImage>();

        /// <summary>
        /// The static constructor fills these once. They are public static fields, not read-only,
        /// so any caller can replace one, and that changes the picture for every later reader. They
        /// are not frozen here, so they belong to the thread that first touches the class, and WPF
        /// objects of this kind can't be used from another thread unless frozen.
        /// </summary>
        public static BitmapImage Ata2S14mIcon, Ata2S8xyIcon, trash, Edit,Setting,up,down,run_disp,stop_disp,error_disp,Warning_disp;
        /// <summary>
        /// These have the same lifetime as the fields above: one shared instance of each, loaded
        /// before first use and reused by every control that shows it.
        /// </summary>
        public static BitmapImage Compile_, Online_, Simulation_, Run_, Stop_, Reset_, Memory_allocation, tag_, address_;

        /// <summary>
        /// Runs once, before the first access to any static member, on whichever thread makes that
        /// access. An exception from any load here, such as an unresolvable pack URI, reaches
        /// callers as a TypeInitializationException, and the class then stays unusable for the rest
        /// of the process.
        /// </summary>
        static BitmapImage_proj()
        {
            // The BitmapImage(Uri) constructor sets the source and completes initialization in one
            // call, so no BeginInit/EndInit pair is needed here, unlike in Convert_. The pack URI
            // names a resource built into the Privitia assembly under Image/.
            Ata2S14mIcon = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/ata2_s14m.png"));
            Ata2S8xyIcon = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/ata2_s8xy.png"));
            trash = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/trash.png"));
            Edit = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/edit.png"));
            Setting = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/setting.png"));
            up = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/up.png"));
            down = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/down.png"));
            // No field reads another while it is being set, so these assignments can be reordered
            // freely. Adding an icon only needs a field declaration above and one line here.
            run_disp = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/run_disp.png"));
            stop_disp = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/stop_disp.png"));
            error_disp = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/error_disp.png"));
            Warning_disp = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/warning_disp.png"));
            Compile_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/compile.png"));
            Online_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/online.png"));
            Simulation_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/simulation.png"));
            Run_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/run.png"));
            Stop_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/stop.png"));
            Reset_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/reset.png"));
            Memory_allocation = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/memory_allocation.png"));
            tag_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/tag.png"));
            address_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/address.png"));
        }

        // the picture of a cpu or madul (a cpu without one shows the cpu icon)
        public static ImageSource Get_Image(hardware_inf_cpu cpu) => cpu.img_source ?? Ata2S14mIcon;
        /// <summary>
        /// Overload resolution picks this version by the argument's static type. A madul whose
        /// img_source is null falls back to Ata2S8xyIcon, not to the Ata2S14mIcon the cpu overload
        /// uses. When img_source is set, ?? returns that same object, so callers share it with the
        /// madul. A null madul throws NullReferenceException.
        /// </summary>
        public static ImageSource Get_Image(hardware_inf_madul madul) => madul.img_source ?? Ata2S8xyIcon;

        // Bitmap을 BitmapImage로 변환하는 함수
        public static BitmapImage Convert_(Bitmap src)
        {
            BitmapImage bi_;

            // The stream is not disposed here. It becomes the image's StreamSource and stays
            // referenced by the returned BitmapImage.
            var memory = new MemoryStream();

            // PNG keeps the alpha channel, so transparent pixels in src stay transparent in the
            // WPF image. A null src throws on this call.
            src.Save(memory, System.Drawing.Imaging.ImageFormat.Png);

            bi_ = new BitmapImage();

            // StreamSource may only be set between BeginInit and EndInit, so the assignment below
            // must stay inside this pair.
            bi_.BeginInit();

            // Save leaves the stream position at the end of the written data. Rewinding to 0 lets
            // the decoder read the PNG from its first byte instead of finding nothing left to
            // read.
            memory.Seek(0, SeekOrigin.Begin);
            bi_.StreamSource = memory;
            // EndInit completes initialization using the stream. After this, the image's source
            // properties can no longer be changed.
            bi_.EndInit();

            return bi_;
        }
        /// <summary>
        /// Writes one PNG per function number into directory, with each picture sized to the grid
        /// cells its function occupies. The directory must already exist, or the Save call below
        /// throws. The size string only affects the file names, not the pixel size.
        /// </summary>
        public static void creat_list_img_fun(string directory, string size)
        {
            // Emptied on every call, so entries from an earlier run do not survive into this one.
            image_fun.Clear();

            // 270 is a fixed bound, not derived from the switch in get_img_fun. Numbers below it
            // that have no case still produce a file holding the default picture, and a case added
            // at 270 or above would not be exported.
            for (int i = 0; i < 270; i++)
            {
                // A new Cell is set up on a throwaway Grid with function number i as the fourth
                // numeric argument. It is used only so its columnspan and rowspan can be read
                // below, and it is not kept afterwards.
                Cell grid_cell = new Cell();
                grid_cell.craet_element(new Grid(), 0, 0, 0, i, false, false, false);
                // get_img_fun(i) decodes the packed image, and the converted result is cast to
                // Bitmap. The cast throws InvalidCastException if the converter returns another
                // Image type.
                Bitmap bitmap = (Bitmap)fun_tools.BitmapImage2Bitmap(get_img_fun(i));
                // The colour of the top-left pixel is taken as the background, and every pixel of
                // exactly that colour becomes transparent, including matching pixels inside the
                // drawing. This runs before scaling, so the match is made against the unscaled
                // pixels. The bitmap must be at least 1 by 1 for GetPixel(0, 0).
                bitmap.MakeTransparent(bitmap.GetPixel(0, 0));

                // The target size is one cell per span unit. With width_cell 40, height_cell 20
                // and a cell spanning 3 columns and 1 row, the saved picture is 120 by 20 pixels.
                bitmap = (Bitmap)fun_tools.ResizeBitmap(bitmap, project_data.width_cell * grid_cell.columnspan, project_data.height_cell * grid_cell.rowspan);
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();

                // The name is fun, then the number, then size, with no separator. For example,
                // directory out, i 7 and size _big give out/fun7_big.png. A slash is inserted even
                // if directory already ends in one.
                bitmap.Save(directory + @"/" + "fun" + i + size + ".png", System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        /// <summary>
        /// Maps a function number to its picture through a switch over fixed cases. Each call
        /// builds a new BitmapImage, so repeated calls for the same number load the resource again
        /// and return distinct objects.
        /// </summary>
        public static BitmapImage get_img_fun(int number_fun)
        {
            BitmapImage bit_;
            // Case numbers are sparse and grouped in blocks, for example 0 to 10, 20 to 34 and 40
            // to 46. Any other number, including negative or very large ones, falls through to
            // default instead of failing.
            switch (number_fun)
            {
                // Each branch only assigns bit_ and breaks, so adding a picture means adding one
                // new case. Reusing a number that already has a case is a compile error.
                case 0:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/do.png"));
                    break;
                case 1:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/meta/a두.png"));
                    break;
                case 2:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/플리커신호.png"));
                    break;
                case 3:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/신호선기준.png"));
                    break;
                case 4:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/meta/a끝."));
                    break;
                case 5:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/첫스캔신호.png"));
                    break;
                case 6:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/select.png"));
                    break;
                case 7:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/meta/라벨.png"));
                    break;
                case 8:
                    // The switch_logic subfolder is also used by cases 75, 81, 125, 165 and 204.
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/switch_logic/cross_contact_1.png"));
                    break;
                case 9:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/md_eye.png"));
                    break;
                case 10:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/mb_start_.png"));
                    break;
                // Numbers 11 to 19 have no case, so they get default_function.png, as do the other
                // gaps between blocks.
                case 20:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/배선.png"));
                    break;
                case 21:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/searc.png"));
                    break;
                case 22:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/cross_1.png"));
                    break;
                case 23:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/meta/주석.png"));
                    break;
                case 24:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/제품정보.png"));
                    break;
                case 25:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/메타/반가운"));
                    break;
                case 26:
                    // This resource lives under Gif/ rather than Image/. A GIF decoded into a
                    // BitmapImage is shown as one still frame.
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Gif/7C37814D-6DFD-41EE-A6A3-EB159847F0DE-1033-0000023CE6569395.gif"));
                    break;
                case 27:
                    // JPEG sources carry no alpha channel. In creat_list_img_fun, only the
                    // corner-colour step can make their background transparent.
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/dd.jpg"));
                    break;
                case 28:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/111.png"));
                    break;
                case 29:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/d.png"));
                    break;
                case 30:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/플리커 신호.png"));
                    break;
                case 31:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/keyboard_2.png"));
                    break;
                case 32:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/meta/+.png"));
                    break;
                case 33:
                    // This resource sits at the root of the Privitia component, outside Image/.
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/sn.jpg"));
                    break;
                case 34:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/메타/다른경우면"));
                    break;
                case 40:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/0101.jpg"));
                    break;
                case 41:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/replace_3.png"));
                    break;
                case 42:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/맨앞단자.png"));
                    break;
                case 43:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/닫힘2.png"));
                    break;
                case 44:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/meta_logic/라벨_ej_w.png"));
                    break;
                case 45:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/연산.png"));
                    break;
                case 46:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/dotlinedoun.png"));
                    break;
                case 50:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/meta/D_여러경우.png"));
                    break;
                case 51:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/제목 없음-29.png"));
                    break;
                case 52:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/write.png"));
                    break;
                case 53:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/loang.png"));
                    break;
                case 60:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/meta/라인 신호.png"));
                    break;
                case 61:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/keyboard_1.png"));
                    break;
                case 62:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/제목 없음-도19.png"));
                    break;
                case 63:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/view3.png"));
                    break;
                case 64:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/input_cell.png"));
                    break;
                case 65:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/meta/나눗셈.png"));
                    break;
                case 66:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/samp.png"));
                    break;
                case 67:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/정지.png"));
                    break;
                case 68:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/대각선.png"));
                    break;
                case 69:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/meta/이중변환.png"));
                    break;
                case 70:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/Tag_2.png"));
                    break;
                case 71:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/오른쪽화살표.png"));
                    break;
                case 72:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/arrow_more_right.png"));
                    break;
                case 73:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/소켓1.png"));
                    break;
                case 74:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/text_replace.png"));
                    break;
                case 75:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/switch_logic/stright_ej.png"));
                    break;
                case 76:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/meta/icon_x.png"));
                    break;
                case 77:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/uuu.png"));
                    break;
                case 78:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/picture/argroup-합치기-og하기-강의 폴더.png"));
                    break;
                case 79:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/메타/그렇다면.png"));
                    break;
                case 80:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/squire_line_white.png"));
                    break;
                case 81:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/switch_logic/stright_m_2.png"));
                    break;
                case 82:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/meta/지능 계산기.png"));
                    break;
                case 83:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/낮춤2.png"));
                    break;
                case 84:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/replace_2.png"));
                    break;
                case 85:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/확인.png"));
                    break;
                case 86:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/무우.png"));
                    break;
                case 87:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/Tag_1.png"));
                    break;
                case 88:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/메타/주석label.png"));
                    break;
                case 89:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/무떱.png"));
                    break;
                case 90:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/meta/결합1.png"));
                    break;
                case 91:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/logic_statr_ej.png"));
                    break;
                case 92:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/meta/D게이트.png"));
                    break;
                case 120:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/write2.png"));
                    break;
                case 121:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/linelogic.png"));
                    break;
                case 122:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/meta/add_func.png"));
                    break;
                case 123:
                    // Read from a picture folder at the component root, not from Image/picture as
                    // in cases 78 and 262. Cases 128, 152 and 156 use the same root folder.
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/picture/주석.png"));
                    break;
                case 124:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/filter_increase.png"));
                    break;
                case 125:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/switch_logic/stright.png"));
                    break;
                case 126:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/ar3end.png"));
                    break;
                case 127:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/meta/drawing_2.png"));
                    break;
                case 128:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/picture/line.png"));
                    break;
                case 129:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/pulse_square.png"));
                    break;
                case 130:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/arrow_right.png"));
                    break;
                case 131:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/cross_contact.png"));
                    break;
                case 132:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/loading.png"));
                    break;
                case 140:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/시계.png"));
                    break;
                case 141:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/x_box.png"));
                    break;
                case 142:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/bloklogic.png"));
                    break;
                case 143:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/관리자.png"));
                    break;
                case 144:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/신호계측.png"));
                    break;
                case 145:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/cross_contact_mLeft.png"));
                    break;
                case 146:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/plus.png"));
                    break;
                case 147:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/도형/d삼각형.png"));
                    break;
                case 148:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/input_control.png"));
                    break;
                case 149:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/출력창2.png"));
                    break;
                case 150:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/meta/오토즈.png"));
                    break;
                case 151:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/data_save.png"));
                    break;
                case 152:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/picture/로직/label_2.jpg"));
                    break;
                case 153:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/버튼.png"));
                    break;
                case 154:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/ee.png"));
                    break;
                case 155:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/function_155.png"));
                    break;
                case 156:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/picture/브랜드명.png"));
                    break;
                case 157:
                    // A second resource from the Gif/ folder, which is also shown as a single
                    // still frame.
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Gif/444F4002-5C31-4091-8D03-B70CCE6E0427-1377-000003B026E895D9.gif"));
                    break;
                case 158:
                    // This URI has no assembly;component segment, so WPF resolves it by its
                    // local-assembly rule rather than by the Privitia name. Cases 213, 220 and 223
                    // are written the same way.
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Image/연산자.png"));
                    break;
                case 159:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/keyboard_11.png"));
                    break;
                case 160:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/board.png"));
                    break;
                case 161:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/cross_contact_right.png"));
                    break;
                case 162:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/video1.png"));
                    break;
                case 163:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/main.png"));
                    break;
                case 164:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/mean_2.png"));
                    break;
                case 165:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/switch_logic/cross_connting.png"));
                    break;
                case 166:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/hide.png"));
                    break;
                case 167:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/history.png"));
                    break;
                case 168:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/통합관리자.png"));
                    break;
                case 169:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/1_2.jpg"));
                    break;
                case 170:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/hmi_2.png"));
                    break;
                case 180:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/panel.png"));
                    break;
                case 181:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/program-icon-png-2560-1440-no-51814.png"));
                    break;
                case 200:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/timer_state.png"));
                    break;
                case 201:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/큰수.jpg"));
                    break;
                case 202:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/오토즈.jpg"));
                    break;
                case 203:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/pic/label.png"));
                    break;
                case 204:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/switch_logic/cross_m.png"));
                    break;
                case 205:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/기.png"));
                    break;
                case 206:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/mb_type_.png"));
                    break;
                case 207:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/meta/c끝.png"));
                    break;
                case 208:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/filter_nonelatch.png"));
                    break;
                case 209:
                    // Loads the same resource as the static up icon, but as a separate
                    // BitmapImage, so replacing the up field does not affect it.
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/up.png"));
                    break;
                case 210:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/만약~.png"));
                    break;
                case 211:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/meta/d대각선.png"));
                    break;
                case 212:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/width_4.png"));
                    break;
                case 213:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Image/시계.png"));
                    break;
                case 214:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/아래화살표.png"));
                    break;
                case 219:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/loadu.png"));
                    break;
                case 220:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Image/off_1.png"));
                    break;
                case 221:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/sokcet_ou.png"));
                    break;
                case 222:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/28 (1).png"));
                    break;
                case 223:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Image/참고/Image/cross_1.png"));
                    break;
                case 224:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/stright_ptlus.png"));
                    break;
                case 225:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/state_1.png"));
                    break;
                case 241:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/off.png"));
                    break;
                case 242:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/fliker_1.png"));
                    break;
                case 243:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/cross_nonesekil.png"));
                    break;
                case 244:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/fun.png"));
                    break;
                case 245:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/로직/메타/별이 빛나는 밤에.jpg"));
                    break;
                case 260:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/graph.png"));
                    break;
                case 261:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/템플릿_보고서설계_01.png"));
                    break;
                case 262:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/picture/센서신호.png"));
                    break;
                // Fallback for every number without a case. Because of it, the method never
                // returns null and creat_list_img_fun always has an image to convert.
                default:
                    bit_ = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/default_function.png"));
                    break;
            }
            // bit_ is definitely assigned here, because every case, including default, sets it
            // before breaking.
            return bit_;
        }

    }
}
