/*
 * Holds one report template, and the calculator it belongs with, for the reports UI.
 * SetReportTemplate copies the template's name and its numeric type and tool ids into properties
 * that raise change notifications through Set. IsAttachmentReport is computed from ToolTypeId on
 * each read rather than stored.
 */
using GalaSoft.MvvmLight;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Service.Models.Calculators;

namespace Belranor.AirSuite.App.Reports
{
  public class CalculatorReportTemplateViewModel : ViewModelBase, IReportTemplateViewModel
  {
    #region Members

    private string _name;
    private ReportTypes _reportTypeId;
    private ReportToolTypes _toolTypeId;
    private bool _isReportRenderingInProgress;
    private bool _isCombined;
    private bool _isEnabled;

    #endregion

    #region Properties

    /// <summary>
    /// Unlike the field-backed properties below, assigning this or Report raises no
    /// PropertyChanged.
    /// </summary>
    public ICalculator Calculator { get; set; }

    public ReportTemplate Report { get; set; }

    public string Name
    {
      get { return _name; }
      set { Set(ref _name, value); }
    }

    public ReportTypes ReportTypeId
    {
      get { return _reportTypeId; }
      set { Set(ref _reportTypeId, value); }
    }

    public ReportToolTypes ToolTypeId
    {
      get { return _toolTypeId; }
      set { Set(ref _toolTypeId, value); }
    }

    public bool IsReportRenderingInProgress
    {
      get { return _isReportRenderingInProgress; }
      set { Set(ref _isReportRenderingInProgress, value); }
    }

    public bool IsCombined
    {
      get { return _isCombined; }
      set { Set(ref _isCombined, value); }
    }

    public bool IsAttachmentReport
    {
      get
      {
        // Assigning to this property has no effect.
        return ToolTypeId == ReportToolTypes.Attachment;
      }
      set { }
    }

    public bool IsEnabled
    {
      get { return _isEnabled; }
      set { Set(ref _isEnabled, value); }
    }

    #endregion

    public void SetCalculator(ICalculator calc)
    {
      Calculator = calc;
    }

    /// <summary>
    /// Needs a non-null template, since Name is read at once; an id with no matching enum member is
    /// kept as an unnamed enum value by the cast.
    /// </summary>
    public void SetReportTemplate(ReportTemplate template)
    {
      Report = template;
      Name = template.Name;
      ReportTypeId = (ReportTypes)template.ReportTypeId;
      ToolTypeId = (ReportToolTypes)template.ToolTypesId;
    }
  }
}
