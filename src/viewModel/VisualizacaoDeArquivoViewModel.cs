/*
 * Exposes a document address for display and adds viewer options to PDF addresses.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxsaVan.viewModel
{
	public class VisualizacaoDeArquivoViewModel : VmBase
	{
		private string url;

		public string Url
		{
			get
			{
			  if (string.IsNullOrWhiteSpace(url))
			    return url;
			  // The check ignores case. Only the returned value gets the fragment; the stored url
			  // stays as it was set.
			  if (url.ToUpper().Contains(".PDF"))
			    return url + "#view=FitH&toolbar=1&navpanes=0";
			  return url;
			}
			set
			{
				if (string.Equals(url, value, StringComparison.Ordinal))
					return;
				url = value;
				Notify(nameof(Url));
			}
		}
	}
}
