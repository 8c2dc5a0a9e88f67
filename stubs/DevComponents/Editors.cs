// Stands in for the DevComponents Editors library (DevComponents.Editors, DevComponents.Editors.DateTimeAdv).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
  // An entry of a ComboBoxEx: text, image and a tag.
  public class ComboItem
  {
    private readonly string m_Text;

    public ComboItem()
    {
    }

    public ComboItem(string text)
    {
      m_Text = text;
    }

    public ComboItem(string text, Image image) : this(text)
    {
      Image = image;
    }

    public Image Image { get; set; }
    public object Tag { get; set; }

    public override string ToString()
    {
      return m_Text ?? string.Empty;
    }
  }

  public class InputButtonSettings
  {
    public bool Visible { get; set; }
    public eShortcut Shortcut { get; set; }
  }
}

namespace DevComponents.Editors.DateTimeAdv
{
  public class DateTimeInput : DateTimePicker, ISupportInitialize
  {
    public DateTimeInput()
    {
      BackgroundStyle = new ElementStyle(this);
    }

    public ElementStyle BackgroundStyle { get; }
    public MonthCalendarItem MonthCalendar { get; } = new MonthCalendarItem();
    public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();
    public eDotNetBarStyle Style { get; set; }

    public void BeginInit()
    {
      SuspendLayout();
    }

    public void EndInit()
    {
      ResumeLayout();
    }
  }

  // Settings of the drop-down calendar of a DateTimeInput.
  public class MonthCalendarItem
  {
    public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    public ElementStyle CommandsBackgroundStyle { get; } = new ElementStyle();
    public ElementStyle NavigationBackgroundStyle { get; } = new ElementStyle();
    /// <summary>
    /// Marked dates, first day of week and the today and clear buttons are only stored; the
    /// picker's WinForms calendar never sees them.
    /// </summary>
    public DateTime[] AnnuallyMarkedDates { get; set; }
    public DateTime[] MarkedDates { get; set; }
    public DateTime[] MonthlyMarkedDates { get; set; }
    public DayOfWeek[] WeeklyMarkedDays { get; set; }
    public bool ClearButtonVisible { get; set; }
    public bool TodayButtonVisible { get; set; }
    public DateTime DisplayMonth { get; set; }
    public DayOfWeek FirstDayOfWeek { get; set; }
  }
}
