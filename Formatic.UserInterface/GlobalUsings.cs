// Part 002's files name each other's types across these namespaces.
global using Formatic.UserInterface;
global using Formatic.UserInterface.UserInterface;
global using Formatic.UserInterface.UserInterface.Printing;
global using Formatic.UserInterface.JobProfileClasses;
global using Formatic.UserInterface.JobProfileClasses.Commands;
global using Formatic.UserInterface.JobProfileClasses.Design_Elements;
global using Alreza.UserInterface;
