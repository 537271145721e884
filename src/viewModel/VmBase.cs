/*
 * A base class for view models. Every notification helper leads to notify, which raises
 * PropertyChanged with the name it is given. The static constructor registers
 * ProvedorDeEventosDeAlteracao, so bindings pick up the change events of every view model.
 * Validation errors are kept per property name in the errors dictionary. AddError raises no
 * ErrorsChanged event, whereas RemoveErrors raises one when it removes an entry, so a subclass
 * that adds errors must call RaiseErrorsChanged itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace IxsaVan.viewModel
{
    /// <summary>
    /// Base of the view models: property change notification under the several names the view
    /// models use, and per-property validation errors for INotifyDataErrorInfo.
    /// </summary>
    public class VmBase : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected readonly Dictionary<string, List<string>> errors = new Dictionary<string, List<string>>();

        static VmBase()
        {
            // The static constructor runs once, before the first instance of any subclass is
            // created, so the provider is in place before any binding describes a view model type.
            ProvedorDeEventosDeAlteracao.Registra();
        }

        public VmBase()
        {
        }

        /// <summary>
        /// CallerMemberName fills in the caller's name: notify() inside the setter of Nome raises
        /// "Nome". With no subscribers, nothing is raised.
        /// </summary>
        protected void notify([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Notify(string propertyName)
        {
            notify(propertyName);
        }

        public void Notify<T>(Expression<Func<T>> property)
        {
            notify(NomeDaPropriedade(property));
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            notify(propertyName);
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            notify(propertyName);
        }

        protected void NotifyOfPropertyChange(string propertyName)
        {
            notify(propertyName);
        }

        protected void NotifyOfPropertyChange<T>(Expression<Func<T>> property)
        {
            notify(NomeDaPropriedade(property));
        }

        protected void notificaPropriedade(string propertyName)
        {
            notify(propertyName);
        }

        protected void notificaPropriedade<T>(Expression<Func<T>> property)
        {
            notify(NomeDaPropriedade(property));
        }

        /// <summary>
        /// Tells the bindings that every property may have changed.
        /// </summary>
        public void NotifyAll()
        {
            // An empty name is read by bindings, and by the forwarder in
            // ProvedorDeEventosDeAlteracao, as "all properties changed".
            notify(string.Empty);
        }

        /// <summary>
        /// Notifies the given property, then every other one.
        /// </summary>
        public void NotifyAll(string propertyName)
        {
            notify(propertyName);
            notify(string.Empty);
        }

        private static string NomeDaPropriedade<T>(Expression<Func<T>> property)
        {
            // A conversion around the member, as in () => (object)Idade, arrives as a
            // UnaryExpression and is unwrapped. A lambda that is not a member access, such as ()
            // => Nome + "x", throws InvalidCastException.
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            return ((MemberExpression)body).Member.Name;
        }

        /// <summary>
        /// A property whose error list is empty does not count as an error.
        /// </summary>
        public bool HasErrors => errors.Any(e => e.Value.Count > 0);

        public IEnumerable GetErrors(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                // A null or empty name asks for every error, flattened into a new list.
                return errors.Values.SelectMany(e => e).ToList();
            }
            // A known name returns the stored list itself; an unknown name returns a new empty
            // list.
            return errors.TryGetValue(propertyName, out var mensagens) ? mensagens : new List<string>();
        }

        protected void AddError(string propertyName, string mensagem)
        {
            if (!errors.TryGetValue(propertyName, out var mensagens))
            {
                mensagens = new List<string>();
                errors[propertyName] = mensagens;
            }
            // The same message added twice for one property is kept once.
            if (!mensagens.Contains(mensagem))
            {
                mensagens.Add(mensagem);
            }
        }

        protected void RemoveErrors(string propertyName)
        {
            // ErrorsChanged is raised only when the property actually had an entry.
            if (errors.Remove(propertyName))
            {
                RaiseErrorsChanged(propertyName);
            }
        }

        protected void RaiseErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }
    }
}
