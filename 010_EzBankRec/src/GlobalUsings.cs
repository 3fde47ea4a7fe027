// The progress window the program's forms and checks show is 001's StartHere.ProgressForm.
global using ProgressForm = EvtaNex.Abstracts.StartHere.ProgressForm;
