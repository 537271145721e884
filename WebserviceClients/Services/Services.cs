global using Services = WebserviceClients.Services;
