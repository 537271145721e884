/*
 * Loads the cash-flow statement's account plan from the local cache into one flat list for
 * selection, each group row followed by its account rows. GrupoVM rows have level 0 and ContaVM
 * rows level 1, with names indented eight spaces so the list reads as a tree. AplicaSelecao
 * accepts only an account row.
 */
using System;
using System.Collections.Generic;
using DataTransfer.DTO;
using DataTransfer.Objects;
using Facilities.Caches;
using IxsaVan.viewModel;
using Presentation.Infra.Collections;

namespace IxsaVan.cadastro.ViewModels
{
public class SelecaoDeContaDaDemonstracaoDeFluxoDeCaixaViewModel : VmBase
{
public ExtendedObservableCollection<GrupoVM> Grupos
{
get { return _grupos; }
set
{
if (Equals(_grupos, value))
return;
_grupos = value;
notify(nameof(Grupos));
}
}

public List<GrupoVM> ContasSelecionadas
{
get { return _contasSelecionadas; }
set
{
if (Equals(_contasSelecionadas, value))
return;
_contasSelecionadas = value;
notify(nameof(ContasSelecionadas));
}
}

public GrupoVM ContaSelecionada
{
get { return _contaSelecionada; }
set
{
if (Equals(_contaSelecionada, value))
return;
_contaSelecionada = value;
notify(nameof(ContaSelecionada));
}
}

public class GrupoVM : VmBase
{
public PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO.Grupo Grupo { get; }

/// <summary>
/// Level tells rows apart in the flat list: 0 is a group heading and 1 an account.
/// </summary>
public virtual Int32 Nivel => 0;

public virtual Int32 Id => Grupo.Id;

public virtual String Nome => Grupo.Nome;

public GrupoVM()
{
}

public GrupoVM(PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO.Grupo grupo)
{
Grupo = grupo;
}
}

/// <summary>
/// Built through the parameterless base constructor, so Grupo stays null and Id and Nome read from
/// Conta instead.
/// </summary>
public class ContaVM : GrupoVM
{
public PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO.Conta Conta;

public override Int32 Nivel => 1;

public override Int32 Id => Conta.Id;

public override String Nome => new String(' ', 8) + Conta.Nome;

public ContaVM(PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO.Conta conta)
{
Conta = conta;
}
}

public SelecaoDeContaDaDemonstracaoDeFluxoDeCaixaViewModel(ViewServices view)
{
this.view = view;

carregaPlano();
}

public Boolean AplicaSelecao()
{
try
{
// Group headings are in the same list but cannot be chosen, so level 0 is rejected like no
// selection.
if (ContaSelecionada == null || ContaSelecionada.Nivel == 0)
throw new Exception("Seleção inválida!");

return true;
}
catch (Exception e)
{
view.ShowError(e);
return false;
}
}

private void carregaPlano()
{
try
{
view.ShowWaitCursor();
// The collection exists from its field initializer before the constructor runs, so clearing here
// is safe on the first load.
Grupos.ClearAll();

var grupos = CacheLocal.PlanoDeContasDaDemonstracaoDeFluxoDeCaixa.Grupos;
foreach (var grupo in grupos)
{
Grupos.AddItem(new GrupoVM(grupo));

foreach (var conta in grupo.Contas)
Grupos.AddItem(new ContaVM(conta));
}
}
catch (Exception e)
{
view.ShowError(e);
}
finally
{
// Runs in finally so the wait cursor is restored even when loading fails.
view.ShowDefaultCursor();
}
}

private readonly ViewServices view;
private ExtendedObservableCollection<GrupoVM> _grupos = new ExtendedObservableCollection<GrupoVM>();
private List<GrupoVM> _contasSelecionadas;
private GrupoVM _contaSelecionada;
}
}
