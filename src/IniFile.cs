/*
 * Reads and writes key/value settings in a Windows INI file through the kernel32 profile-string
 * functions, and adds typed helpers for a window's bounds and state. The target path is set once
 * at construction and passed on every call, so no file handle stays open between reads and writes.
 * The window helpers store every value as text in the Window section and parse it back on read.
 */
using System;
using System.Text;

using System.Runtime.InteropServices;   // DLLImport
using System.IO;    // Path.ChangeExtension
using System.Reflection;    // Assembly.GetExecutingAssembly
using System.Drawing;   // Rectangle
using System.Windows.Forms; // Window

public class IniFile
{
    /// <summary>
    /// Public and settable; changing it sends every later Read and Write to the new file.
    /// </summary>
    public string file_path;

    // 書き込みファイル用の関数
    [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
    private  static extern long WritePrivateProfileString
    (
        string section,
        string key,
        string val,
        string filePath
    );

    // 文字列読み込み用の関数
    [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
    private static extern int GetPrivateProfileString
    (
        string section,
        string key,
        string def,
        StringBuilder retVal,
        int size,
        string filePath
    );

    public IniFile( string path = null )
    {
        // A null path is replaced by the running assembly's location with its extension swapped to
        // .ini, so the settings file sits beside the executable.
        file_path = path;

        // ファイル名指定がなかったら、実行ファイルの拡張子を.iniに変えた物を用いる
        if (file_path == null)
            file_path = Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, ".ini");
    }

    public void Write
    (
        string section,
        string key,
        string value
    )
    {
        WritePrivateProfileString(section, key, value, file_path);
    }

    // 所望の値が取得できなかった場合は第3引数が返る。
    public string Read
    (
        string section,
        string key,
        string def_value
    )
    {
        // StringBuilderの初期容量
        const int INI_BUFFER_SIZE = 32767;

        var buffer = new StringBuilder( INI_BUFFER_SIZE );
        // The API copies the stored value into the buffer, or def_value when the section or key is
        // absent, cutting it to the buffer's capacity; the returned length is ignored and ToString
        // yields the copied text.
        GetPrivateProfileString(section, key, def_value, buffer, buffer.Capacity, file_path);
        return buffer.ToString();
    }

    // Rectangle型を直に扱う
    public Rectangle ReadWindowBounds( int def_x = 100, int def_y = 100, int def_w = 800, int def_h = 600 )
    {
        // Missing keys fall back to the defaults, so a file with no X gives "100" and then 100.
        // Stored text that is not an integer makes int.Parse throw FormatException.
        int x = int.Parse(Read("Window", "X", def_x.ToString()));
        int y = int.Parse(Read("Window", "Y", def_y.ToString()));
        int w = int.Parse(Read("Window", "W", def_w.ToString()));
        int h = int.Parse(Read("Window", "H", def_h.ToString()));

        return new Rectangle(x, y, w, h);
    }

    public void WriteWindowBounds(Rectangle win_bounds)
    {
        Write("Window", "X", win_bounds.X.ToString());
        Write("Window", "Y", win_bounds.Y.ToString());
        Write("Window", "W", win_bounds.Width.ToString());
        Write("Window", "H", win_bounds.Height.ToString());
    }

    // FormWindowState型を直に扱う
    public FormWindowState ReadWindowState(string def_state = "Normal")
    {
        // Parses the stored enum name, so "Maximized" gives FormWindowState.Maximized; an unknown
        // name throws ArgumentException.
        return (FormWindowState)Enum.Parse(typeof(FormWindowState), Read("Window", "State", def_state));
    }

    public void WriteWindowState (FormWindowState win_state)
    {
        Write("Window", "State", win_state.ToString());
    }
}
