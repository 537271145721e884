/*
 * Edits a date range held in a PeriodoDTO for a view. The two dates are shown and typed as
 * dd/MM/yyyy text, and each bound has a flag saying whether it takes part. Salva runs valida and
 * closes the view only when it passes. The constructor used decides between two modes: flags
 * forced on, checkboxes hidden and a maximum day count enforced, or flags left for the user to
 * toggle.
 */
using System;
using System.Data.SqlTypes;
using System.Text;
using DataTransfer.DTO;
using IxsaVan.generico;
using IxsaVan.viewModel;
using Infra.TypeExtension;

namespace IxsaVan.cadastro.ViewModels
{
public class PeriodoViewModel : VmBase
{
public bool IsConsiderarDataInicialVisivel
{
get { return _isConsiderarDataInicialVisivel; }
set
{
if (_isConsiderarDataInicialVisivel == value)
return;
_isConsiderarDataInicialVisivel = value;
notify(nameof(IsConsiderarDataInicialVisivel));
}
}

public bool IsConsiderarDataFinalVisivel
{
get { return _isConsiderarDataFinalVisivel; }
set
{
if (_isConsiderarDataFinalVisivel == value)
return;
_isConsiderarDataFinalVisivel = value;
notify(nameof(IsConsiderarDataFinalVisivel));
}
}

public string DataInicial
{
// DateTime.MinValue marks a date not yet entered and is shown as an empty box rather than
// 01/01/0001.
get { return _periodo.DataInicial != DateTime.MinValue ? _periodo.DataInicial.ToString("dd/MM/yyyy") : String.Empty; }
set
{
// Comparing against the formatted current value skips re-parsing and re-notifying when the view
// writes back the same text.
if (String.Equals(DataInicial, value, StringComparison.Ordinal))
return;

var data = value.FormatAndParse();
// SpecifyKind only relabels the parsed value as UTC; the clock time is not converted.
_periodo.DataInicial = DateTime.SpecifyKind(data, DateTimeKind.Utc);
_periodo.ConsiderarDataInicial = true;

// Typing a date turns its bound on through the DTO directly, bypassing the IsConsiderarDataInicial
// setter, so the bound checkbox is refreshed by hand here.
notify("IsConsiderarDataInicial");

notify(nameof(DataInicial));
}
}

public string DataFinal
{
get { return _periodo.DataFinal != DateTime.MinValue ? _periodo.DataFinal.ToString("dd/MM/yyyy") : String.Empty; }
set
{

if (String.Equals(DataFinal, value, StringComparison.Ordinal))
return;

var data = value.FormatAndParse();
_periodo.DataFinal = DateTime.SpecifyKind(data, DateTimeKind.Utc);
_periodo.ConsiderarDataFinal = true;

notify("IsConsiderarDataFinal");

notify(nameof(DataFinal));
}
}

public bool IsConsiderarDataInicial
{
get { return _periodo.ConsiderarDataInicial; }
set
{
if (IsConsiderarDataInicial == value)
return;

_periodo.ConsiderarDataInicial = value;
notify(nameof(IsConsiderarDataInicial));
}
}

public bool IsConsiderarDataFinal
{
get { return _periodo.ConsiderarDataFinal; }
set
{
if (IsConsiderarDataFinal == value)
return;
_periodo.ConsiderarDataFinal = value;
notify(nameof(IsConsiderarDataFinal));
}
}


/// <summary>
/// With a maximum, both bounds are mandatory: the flags are forced on and their checkboxes hidden,
/// so the user cannot drop either date.
/// </summary>
public PeriodoViewModel(IView view, PeriodoDTO periodo, Int32 periodoMaximo)
{
_view = view;
_periodo = periodo;
_periodoMaximo = periodoMaximo;

_periodo.ConsiderarDataInicial = true;
_periodo.ConsiderarDataFinal = true;

IsConsiderarDataInicialVisivel = false;
IsConsiderarDataFinalVisivel = false;
}

/// <summary>
/// _periodoMaximo stays 0 here, which turns off the day-count check in valida; the DTO's flags are
/// kept as they arrive.
/// </summary>
public PeriodoViewModel(IView view, PeriodoDTO periodo)
{
_view = view;
_periodo = periodo;

IsConsiderarDataInicialVisivel = true;
IsConsiderarDataFinalVisivel = true;
}

/// <summary>
/// A validation failure leaves the view open and shows every collected message at once.
/// </summary>
public void Salva()
{
try
{
valida();

_view.Fecha(true);
}
catch (Exception e)
{
_view.showMessage(e);
}
}

/// <summary>
/// Collects every problem before throwing, so one Exception carries all messages, one per line.
/// </summary>
private void valida()
{
var erros = new StringBuilder();

var informouDataInicial = _periodo.DataInicial > DateTime.MinValue;
var validaDataInicial = _periodo.ConsiderarDataInicial;
if (validaDataInicial && !informouDataInicial)
erros.AppendLine("Data inicial não informada!");

// SqlDateTime bounds (starting at 1753-01-01) keep dates that SQL Server datetime cannot store
// from passing.
var dataMinima = (DateTime)SqlDateTime.MinValue;
var dataMaxima = (DateTime)SqlDateTime.MaxValue;
var dataInicialNoRangeSqlServer = _periodo.DataInicial >= dataMinima && _periodo.DataInicial <= dataMaxima;
if (validaDataInicial && informouDataInicial && !dataInicialNoRangeSqlServer)
erros.AppendLine("Data inicial inválida!");

var informouDataFinal = _periodo.DataFinal > DateTime.MinValue;
var validaDataFinal = _periodo.ConsiderarDataFinal;
if (validaDataFinal && !informouDataFinal)
erros.AppendLine("Data final não informada!");
var dataFinalNoRangeSqlServer = _periodo.DataFinal >= dataMinima && _periodo.DataFinal <= dataMaxima;
if (validaDataFinal && informouDataFinal && !dataFinalNoRangeSqlServer)
erros.AppendLine("Data final inválida!");

// Order is checked only when both bounds are on, entered and in range, so an empty or invalid date
// does not also produce this message.
if (validaDataInicial && validaDataFinal && informouDataInicial && dataInicialNoRangeSqlServer && informouDataFinal && dataFinalNoRangeSqlServer && _periodo.DataInicial > _periodo.DataFinal)
erros.AppendLine("Data inicial maior que data final!");

// This check ignores the Considerar flags; it runs whenever both dates are entered.
if (_periodoMaximo > 0 && informouDataInicial && informouDataFinal)
{
// TimeSpan.Days counts whole days and truncates, so ends 31 days apart give 31 and fail a limit of
// 30; an end before the start gives a negative count and passes.
var numeroDeDias = _periodo.DataFinal.Subtract(_periodo.DataInicial).Days;
if (numeroDeDias > _periodoMaximo)
erros.AppendLine(String.Format("Período máximo ({0} dias) excedido!", _periodoMaximo));
}

if (erros.Length > 0)
throw new Exception(erros.ToString());
}
private readonly IView _view;
private readonly PeriodoDTO _periodo;
private readonly Int32 _periodoMaximo;
private Boolean _isConsiderarDataInicialVisivel;
private Boolean _isConsiderarDataFinalVisivel;
}
}
