/*
 * Builds a small maximizing model in code, solves it, then prints the solution and each variable's
 * activity. Variables and constraints are added to the model before the matrix cells that join
 * them are set, and Solve runs only after the objective has been added.
 */
using System;
using Zalrivio.OptiMax;

// A small production plan: make chairs and tables within the wood and labour hours at hand.
var optimax = new OptiMax();
Console.WriteLine(optimax);
optimax.ScanForSolvers();

Model model = optimax.Models.Add("Plan");
Variable chairs = model.PlainVariables.Add("chairs");
Variable tables = model.PlainVariables.Add("tables");
chairs.ObjectCoeff = 45;
tables.ObjectCoeff = 80;

Constraint wood = model.PlainConstraints.Add("wood");
wood.Type = ConstraintType.LessThan;
wood.RHSValue = 400;
Constraint labour = model.PlainConstraints.Add("labour");
labour.Type = ConstraintType.LessThan;
labour.RHSValue = 450;

model.Matrix[wood, chairs] = 5;
model.Matrix[wood, tables] = 20;
model.Matrix[labour, chairs] = 10;
model.Matrix[labour, tables] = 15;
model.Objectives.Add("profit", ObjectSense.Maximize);

model.Solve();
Console.WriteLine(model.Solution);
Console.WriteLine("chairs = {0}, tables = {1}", chairs.Activity, tables.Activity);
